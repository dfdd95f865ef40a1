/*
 * Reads one value from an INI-style text file: it finds the line "[sectionName]" and checks only
 * the line right after it for the key.
 */
using System;
using System.IO;

namespace dranevan
{
    class OpIni
    {
        public static bool readIni(string filename, string sectionName, string keyName, ref string retstring)
        {
            string tempstring = "";
            try
            {
                using (StreamReader myIni = new StreamReader(filename))
                {
                    string tempReadline;
                    while ((tempReadline = myIni.ReadLine()) != null)
                    {
                        // The header must match the whole line exactly, so spaces around the
                        // brackets stop a match and the scan goes on to the next header.
                        if (tempReadline == '[' + sectionName + ']')
                        {
                            tempReadline = myIni.ReadLine();
                            tempstring = tempReadline.Substring(0, keyName.Length);
                            if (tempstring.CompareTo(keyName) == 0)
                            {
                                // One separator character after the key is skipped, so "Port=8080"
                                // with key "Port" yields "8080".
                                retstring = tempReadline.Substring(keyName.Length + 1);
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure retstring holds the exception text instead of a value, and the method
                // returns false.
                retstring = ex.Message;
            }
            return false;
        }
    }
}
