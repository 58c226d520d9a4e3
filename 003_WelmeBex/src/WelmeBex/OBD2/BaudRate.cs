/*
 * Communication speeds numbered 1 to 7, rising with the rate in each name.
 */
namespace WelmeBex.OBD2
{
    public enum BaudRate
    {
        BR9600 = 1,
        BR14440 = 2,
        BR19200 = 3,
        BR38400 = 4,
        BR56600 = 5,
        BR115200 = 6,
        BR128000 = 7
    };
}
