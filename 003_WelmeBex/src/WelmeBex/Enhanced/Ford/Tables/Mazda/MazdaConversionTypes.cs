/*
 * Two enums with implicit values: conversion types from Numeric 0 through Hex 5, and data types
 * Unsigned 0 and Signed 1, so each defaults to its first member.
 */
#pragma warning disable CA1416 // Validate platform compatibility
namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MazdaParameterConversionType
    {
        Numeric,
        Enum,
        Bitmap,
        BCD,
        Ascii, 
        Hex
    }

    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MazdaNumericConverterDataType
    {
        Unsigned,
        Signed,
    }
}
