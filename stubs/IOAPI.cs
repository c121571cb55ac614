// Stand-in for the controller's CommuIO.dll: the serial ports and the I/O modules of the
// simulated controller's backplane.
using System;
namespace LANNOTRA
{
    public class CIO
    {
        public short usePort;
        public int useBaudrate;
        public int useDataBit;
        public int useParity;
        public int useStopBit;
        public int netAddress;
        public int retry;
        public int useTimeout;
        public byte slotLocate;
    }

    public class CmdDebug
    {
        public int cmdType;

        public CmdDebug(String cmdName)
        {
        }
    }

    public class IOAPI
    {
        public static short uart_Open(short port, int baudrate, int dataBit, int parity, int stopBit)
        {
            if (!PAC.openPorts.Contains(port))
                PAC.openPorts.Add(port);
            return 0;
        }

        public static void uart_Close(short port)
        {
            PAC.openPorts.Remove(port);
        }

        /// <summary>
        /// Sends a command to the module in the selected slot. Returns 0 with its reply, or
        /// non-zero and no reply, as a timeout, when nothing answers on that port.
        /// </summary>
        public static short doDCONCmd(CIO cio, CmdDebug cmd, ref short respoLen, string command, ref string respoStr, ref short execResult)
        {
            String module = PAC.Get("Slot" + PAC.selectedSlot);
            if (!PAC.openPorts.Contains(cio.usePort) || cio.usePort != PAC.GetInt("Port") || module == String.Empty)
            {
                execResult = 1;
                return 1;
            }
            String address = command.Length > 2 ? command.Substring(1, 2) : String.Empty;
            if (command == "$" + address + "M")
                respoStr = "!" + address + module;
            else if ("$#%@~".IndexOf(command[0]) >= 0)
                respoStr = "!" + address;
            else
                respoStr = "?" + address;
            respoLen = (short)respoStr.Length;
            execResult = 0;
            return 0;
        }

        public static Version GetVersion()
        {
            return typeof(IOAPI).Assembly.GetName().Version;
        }
    }
}
