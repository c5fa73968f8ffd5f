/*
 * Exposes one writable static unsigned 32-bit value to code within this assembly.
 */
namespace LorlaRel.ADONET
{
   internal static class DWORD
   {
        public static uint f;
    }
}
