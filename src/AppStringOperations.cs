/*
 * Loads a text file of key and value pairs into a Hashtable. The whole file is read first, then
 * each line is split on a separator character chosen by the caller. Any exception is shown in a
 * message box and the method returns null.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows;

namespace FlipTheCoins
{
    public class AppStringOperations
    { 
        public AppStringOperations()
        { 

        }

        /// <summary>
        /// Returns hashtable of string
        /// </summary>
        public Hashtable ReadPropertiesFromFileInHashTable(string filePath, char separator)
        {
            // Stays null when the file is missing or has no lines, so callers get null rather than
            // an empty table in those cases.
            Hashtable hashTable = null;
            try
            {
                if (File.Exists(filePath))
                {
                    StreamReader dataReader = new StreamReader(filePath);
                    string myString = dataReader.ReadToEnd();
                    dataReader.Close();
                    dataReader.Dispose();
                    string strLine;
                    StringReader stringReader = new StringReader(myString);
                    while ((strLine = stringReader.ReadLine()) != null)
                    {
                        if (hashTable == null)
                        {
                            hashTable = new Hashtable();
                        }
                        string[] sepLine = strLine.Split(separator);
                        // Lines that do not split into exactly two parts are skipped. With '=',
                        // the line a=b=c gives three parts and a line with no separator gives one.
                        if (sepLine.Length == 2)
                        {
                            // For a duplicate key the first occurrence wins and later lines are
                            // ignored.
                            if (!hashTable.Contains(sepLine[0]))
                            {
                                hashTable.Add(sepLine[0], sepLine[1]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppPrimaryDefs.APPLICATION_NAME + " - " + AppPrimaryDefs.APPLICATION_VERSION);
                return null;
            }
            return hashTable;
        }
    }
}
