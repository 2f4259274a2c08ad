/*
 * Sends text commands over a serial port and reads back replies, using port settings held in a
 * cSerial object. talk is the public entry point: it calls main_talk, which works under a lock.
 * main_talk opens the port on first use, picks a read timeout, clears pending input, writes the
 * command with a carriage return and reads up to a terminator. talk then trims query replies and
 * posts to the shared cLog. close takes the same lock, so it cannot shut the port in the middle of
 * an exchange.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace Xducer_Cal_Sled
{
    class cCommunication
    {
        //class log
        cLog log;
        //COM port object
        SerialPort serialPort;

        //Serial port class obj
        public cSerial Com;

        //interlocking object
        Object ComInterlock = new Object();

        //constructor
        public cCommunication(ref cLog LogObj, string ComPort, int Baudrate)  //constructor
        {
            log = LogObj;
            Com = new cSerial(ComPort, Baudrate);
        }

        //Open serial port
        public void open()
        {
            try
            {
                // The port object is built once from Com, so later changes to Com are not picked
                // up, apart from Timeoutvaluems, which main_talk reapplies.
                if (serialPort == null)
                {
                    serialPort = new SerialPort();
                    serialPort.PortName = Com.Comport.ToString();
                    serialPort.BaudRate = Com.Baudrate;
                    serialPort.Parity = Com.Parity;
                    serialPort.DataBits = Com.Databits;
                    serialPort.StopBits = Com.Stopbits;
                    serialPort.ReadTimeout = Com.Timeoutvaluems;
                    serialPort.DtrEnable = false;
                }
                // Reopens after close(). Open failures are only logged, so the next port call in
                // main_talk throws instead.
                if (serialPort.IsOpen == false)
                    serialPort.Open();

            }
            catch (Exception e)
            {
                log.Post(e.Message + "\r\n");
            }
        }  //end open

        //send cmd and return reply (with \r\n removed)
        public string talk(string cmd, bool bDisplayLog, bool bWaitForR, int iTimeout) // bDisplayLog is for showing log ot not, bWaitForR is ReadTo("R") flag
        {
            try
            {
                string response;

                // main_talk returns "" on any port error or timeout, so an empty reply can also
                // mean failure.
                response = main_talk(cmd, bWaitForR, iTimeout);

                //processing
                if (cmd.Contains("?"))
                {
                    // For queries, "\n" and then "\r" are trimmed, e.g. "12.5\r" becomes "12.5".
                    if (response.EndsWith("\n"))
                        response = response.Remove(response.LastIndexOf("\n"));
                    if (response.EndsWith("\r"))
                        response = response.Remove(response.LastIndexOf("\r"));

                    if (bDisplayLog == true)
                        log.Post(cmd + " " + response);
                }
                else
                {
                    if (bDisplayLog == true)
                        log.Post(cmd);
                }

                return response;
            }
            catch (Exception e)
            {
                log.Post(cmd + " " + e.Message);
                // The shared log's Error flag is set only when talk itself throws, not for port
                // errors that main_talk has already caught.
                log.Error = true;
                return "";
            }
        }

        string main_talk(String cmd, bool bln_waitForR, int timeout)
        {
            string response;
            lock (ComInterlock)
            {
                //wait
                Thread.Sleep(100);
                response = "";

                try
                {
                    open();

                    //change timeout value if needed
                    if (timeout > 0)
                    {
                        serialPort.ReadTimeout = timeout;
                    }
                    else if (cmd.Contains("#*?") || cmd.Contains("#*M?") || cmd.Contains("#*OC?"))
                    {
                        serialPort.ReadTimeout = 2000;
                    }
                    else if (cmd.Contains("#*ID?"))
                    {
                        serialPort.ReadTimeout = 3000; 
                    }
                    else if (cmd.Contains("#*SAVE"))
                    {
                        serialPort.ReadTimeout = 8500; 
                    }
                    else
                    {
                        serialPort.ReadTimeout = Com.Timeoutvaluems;
                    }

                    //Clear RX buffer
                    serialPort.DiscardInBuffer();

                    //Send command
                    serialPort.Write(cmd + "\r");

                    //Receive response
                    if ((cmd.Contains("?")) || (cmd.Contains("cmd_set 1")))
                        response = serialPort.ReadTo("\r\n");
                    else
                    {
                        if (bln_waitForR)
                            response = serialPort.ReadTo("R");
                        else
                            response = serialPort.ReadTo("\r\n");
                    }

                }
                catch (Exception e)
                {
                    // On failure the response stays "".
                    log.Post(cmd + " " + e.Message);
                }

                return response;
            }//end lock
        }


        //Close serial port
        public void close()
        {
            lock (ComInterlock)
            {
                try
                {
                    // Any error raised while closing is swallowed.
                    if ((serialPort != null) && (serialPort.IsOpen == true))
                        serialPort.Close();
                }//end try
                catch { }
            }
        } //end close
    } //end cCommunication class
}
