/*
 * Process-wide setting for the amplifier thermal display mode, starting as Meter.
 */
namespace Foundation.Enumerations {
  public static class AmpGlobalThermalOptions {
    public static AmpGlobalThermalDisplayMode CurrentMode { get; set; } = AmpGlobalThermalDisplayMode.Meter;
  }
}
