/*
 * Maps the fuel-type code to named values that run without gaps from 0x01 to 0x1C. There is no
 * zero member, so default(FuelType) and any unassigned field equal 0, which matches no name.
 * Casting any byte outside 0x01 to 0x1C also yields an unnamed value.
 */
using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Specifies the Fuel Type coding standard of the vehicle.
    /// </summary>
    public enum FuelType
    {
        Gasoline = 0x01,
        Methanol = 0x02,
        Ethanol = 0x03,
        Diesel = 0x04,
        LPG = 0x05,
        CNG = 0x06,
        Propane = 0x07,
        Battery = 0x08,
        BiFuelGasoline = 0x09,
        BiFuelMethanol = 0x0A,
        BiFuelEthanol = 0x0B,
        BiFuelLPG = 0x0C,
        BiFuelCNG = 0x0D,
        BiFuelPropane = 0x0E,
        BiFuelBattery = 0x0F,
        BiFuelBatteryCombustion = 0x10,
        HybridGasoline = 0x11,
        HybridEthanol = 0x12,
        HybridDiesel = 0x13,
        HybridBattery = 0x14,
        HybridBatteryCombustion = 0x15,
        HybridRegeneration = 0x16,
        BiFuelDiesel = 0x17,
        BiFuelNaturalGas = 0x18,
        BiFuelDiesel2 = 0x19,
        NaturalGas = 0x1A,
        DualFuelDieselAndCNG = 0x1B,
        DualFuelDieselAndNG = 0x1C
    }
}
