/*
 * Holds RS232 port settings: the constructor takes the port name and baud rate, fixes the rest at
 * 8 data bits, no parity, one stop bit and a 5000 ms timeout, and opens no port itself.
 */
using System.Threading;								// Wait function
using System.IO.Ports;								// =======================> SerialPort is used for RS232 interface

namespace Xducer_Cal_Sled
{
    public class cSerial
    {
        public string ConnectionType;
        public string Comport;
        public int Baudrate;
        public Parity Parity;
        public int Databits;
        public StopBits Stopbits;
        public int Timeoutvaluems;//time value in ms

        public cSerial(string gComport, int gBaudrate)
        {
            ConnectionType = "RS232";
            Comport = gComport;
            Baudrate = gBaudrate;
            Parity = System.IO.Ports.Parity.None;
            Databits = 8;
            Stopbits = System.IO.Ports.StopBits.One;
            Timeoutvaluems = 5000;
        }
    }
}
