// STAND-IN for the SG-Lock USB dongle API (vendor native DLL, not available here).
// It behaves like a PC without a dongle: authentication always fails, so no dongle id is read.
namespace obmeno.LizenzServer.Model
{
    internal static class SGLock
    {
        private const uint SGL_DGL_NOT_FOUND = 1;

        public static uint SglAuthent(uint[] authentCode) { return SGL_DGL_NOT_FOUND; }

        public static uint SglReadSerialNumber(uint productId, uint[] serialNumber) { return SGL_DGL_NOT_FOUND; }
    }
}
