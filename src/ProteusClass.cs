/*
 * Exposes a native library, ProteusDLL.dll, to managed code as static extern methods using the
 * stdcall convention. The class holds no fields, so whatever state these calls act on lives inside
 * the native library between calls. Text crosses the boundary as ANSI strings: file names and
 * input go in, and response text is written back into a caller-supplied StringBuilder.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace SyneLix.ProteusWrapper
{
    public class ProteusClass
    {
        #region functions in the DLL
        /// <summary>
        /// The DLL is located and loaded on the first call. If it is missing, that call throws
        /// DllNotFoundException, and a missing export throws EntryPointNotFoundException.
        /// </summary>
        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "InitBrainWithoutCallback", CharSet = CharSet.Auto)]
        public extern static void InitBrainWithoutCallback();

        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "FinalBrain", CharSet = CharSet.Auto)]
        public extern static void FinalBrain();

        /// <summary>
        /// LPStr passes a null-terminated ANSI copy of the path, so characters outside the current
        /// code page may not arrive intact.
        /// </summary>
        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LoadPLF", CharSet = CharSet.Auto)]
        public extern static void LoadPLF([MarshalAs(UnmanagedType.LPStr)]string PLFFileName);

        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SavePLF", CharSet = CharSet.Auto)]
        public extern static void SavePLF([MarshalAs(UnmanagedType.LPStr)]string PLFFileName);

        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "BrainWakeup", CharSet = CharSet.Auto)]
        public extern static void BrainWakeup();

        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "BrainSleep", CharSet = CharSet.Auto)]
        public extern static void BrainSleep();

        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "BrainResetAllHits", CharSet = CharSet.Auto)]
        public extern static void BrainResetAllHits();

        /// <summary>
        /// Like the other void methods here, native failures are not reported back to the caller.
        /// </summary>
        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "BrainClearState", CharSet = CharSet.Auto)]
        public extern static void BrainClearState();

        //when using this function, OutputText needs to be pre-constructed to (at least) the length of the returned text as StringBuilder OutputText = new StringBuilder(50);
        [DllImport("ProteusDLL.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetResponseFor", CharSet = CharSet.Auto)]
        public extern static void GetResponseFor([MarshalAs(UnmanagedType.LPStr)] string InputText, [MarshalAs(UnmanagedType.LPStr)]StringBuilder OutputText);

        #endregion
    }
}
