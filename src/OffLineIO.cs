using System;
using System.IO;
namespace LANNOTRA
{
    /// <summary>
    /// Configures the module in a slot from an INI file
    /// </summary>
    public class OffLineIO
    {
        /// <summary>
        /// Sends the INI file's commands to the module in slot and returns the slot status, an
        /// index into SlotStatusStr. cmdStatus gets one entry per command: 0 OK, 1 Failed,
        /// 2 No response, 3 Not executed.
        /// </summary>
        public static short Config(short port, string moduleName, string path, string fileName, byte slot, ref short cmdCount, ref short[] cmdStatus)
        {
            if (Document.LoadAutoConfigCmd(path + fileName) == false || Document.configName == String.Empty || Document.configCmd.Count == 0)
                return 4;
            if (Document.configName != moduleName)
                return 7;

            AutoConfigStruct configStruct = new AutoConfigStruct();
            configStruct.ScanedID = moduleName;
            configStruct.ConfigID = Path.GetFileNameWithoutExtension(fileName);
            configStruct.ConfigCmd = Document.configCmd;

            CIO cio = new CIO();
            cio.usePort = port;
            cio.slotLocate = slot;
            Platform.ChangeToSlot(slot);
            IOAPI.uart_Open(port, 115200, 8, 0, 1);
            bool responded = true;
            for (int i = 0; i < configStruct.ConfigCmd.Count; i++)
            {
                string command = configStruct.ConfigCmd[i];
                short respoLen = 0;
                string respoStr = String.Empty;
                short execResult = 0;
                // After a command with no response the rest are not sent
                if (responded == false)
                    cmdStatus[i] = 3;
                else if (IOAPI.doDCONCmd(cio, new CmdDebug(command), ref respoLen, command, ref respoStr, ref execResult) == 0)
                {
                    cmdStatus[i] = (short)(respoStr.StartsWith("!") ? 0 : 1);
                    EventCenter.Raise(0, command, respoStr);
                }
                else
                {
                    cmdStatus[i] = 2;
                    responded = false;
                    EventCenter.Raise(3, command, "No response");
                }
                if (cmdStatus[i] != 0)
                    configStruct.SlotStatus = 3;
            }
            IOAPI.uart_Close(port);

            cmdCount = (short)configStruct.ConfigCmd.Count;
            EventCenter.Raise(slot, configStruct);
            return configStruct.SlotStatus;
        }
    }
}
