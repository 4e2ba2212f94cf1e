/*
 * Checks a key against this machine's processor ID. The constructor reads the ID once through a
 * WMI query and stores it in the ID field. DecodeKey then maps each key character through
 * Replacestr and compares the result with that stored ID, ignoring case.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Management;

namespace Key_Software
{
    public class Key_Security
    {
        /// <summary>
        /// Filled by the constructor, and DecodeKey compares against it, so it holds the processor
        /// ID before any key is checked.
        /// </summary>
        public string ID;
        public Key_Security()
        {
            ID = GetCPUId();
        }
        public string GetCPUId()
        {
            ManagementObjectCollection mObject = null;

            //This Management class can be collected from the system with the FullName 
            //"System.Management.ManagementObjectSearcher"...
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_processor");

            // The collected data can be filtered based on the query, In this case it
            // executes the query and Collects the data in ManagementObjectCollection....

            mObject = searcher.Get();
            // Stays empty when the query returns no processor entries.
            string CPUSerial = "";

            // The Collection will now be iterated through a loop and the processor ID
            // of the last entry is kept

            foreach (ManagementObject MO in mObject)
            {
                CPUSerial = MO["ProcessorID"].ToString();
            }
            return CPUSerial;
        }
        
        /// <summary>
        /// Translates the key one character at a time, so the result has the same length as id. It
        /// returns true only when that result matches ID ignoring case; for example, key "y"
        /// becomes "A" and matches an ID of "a".
        /// </summary>
        public bool DecodeKey(string id)
        {
            StringBuilder _builder = new StringBuilder();
            for (int i = 0; i <= (id.Length - 1); i++)
                _builder.Append(Replacestr(id[i].ToString()));
            if (_builder.ToString().ToUpper() == ID.ToUpper()) return true;
            else return false;
        }
        protected string Replacestr(string chr)
        {
            // Upper-casing first makes lower-case letters map like upper-case ones. Listed
            // characters swap in pairs, so applying the map twice returns each listed character
            // ("A" gives "Y", "Y" gives "A"). Any unlisted character gives "0".
            switch (chr.ToUpper())
            {
                case "A": return "Y";
                case "Y": return "A";
                case "B": return "W";
                case "W": return "B";
                case "C": return "E";
                case "E": return "C";
                case "D": return "J";
                case "J": return "D";
                case "F": return "R";
                case "R": return "F";
                case "G": return "3";
                case "3": return "G";
                case "H": return "5";
                case "5": return "H";
                case "I": return "Q";
                case "Q": return "I";
                case "K": return "2";
                case "2": return "K";
                case "L": return "M";
                case "M": return "L";
                case "N": return "8";
                case "8": return "N";
                case "O": return "6";
                case "6": return "O";
                case "P": return "U";
                case "U": return "P";
                case "S": return "7";
                case "7": return "S";
                case "T": return "9";
                case "9": return "T";
                case "V": return "4";
                case "4": return "V";
                case "X": return "1";
                case "1": return "X";
                case "Z": return "0";
                case "0": return "Z";
                default: return "0";
            }
        }
    }
}
