/*
 * Values are spaced by ten and none is 0, so default(IxtaVelEnhancedPlatform) names no platform.
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum IxtaVelEnhancedPlatform
    {
        GM = 10,
        Honda = 20,
        HyundaiKia = 30
    }
}
