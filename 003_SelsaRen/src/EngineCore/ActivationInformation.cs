/*
 * Opaque interop struct: Size fixes its length at 1656 bytes, and the lone int is filler.
 */
using System.Runtime.InteropServices;

namespace SelsaRen.EngineCore
{
    #region CPP Wrapper Definitions

    #region ActivationInformation Struct
    [StructLayout(LayoutKind.Sequential, Size = 1656)]
    public struct ActivationInformation
    {
        int dummy;
    }
    #endregion

    #endregion
}
