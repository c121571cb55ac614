using System;
using System.Collections.Generic;
namespace LANNOTRA
{
    /// <summary>
    /// Result of configuring a slot's module
    /// </summary>
    public class AutoConfigStruct
    {
        public String ScanedID = String.Empty;
        public String ConfigID = String.Empty;
        public List<String> ConfigCmd = new List<String>();
        public short SlotStatus;
    }
}
