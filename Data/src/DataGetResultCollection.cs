/*
 * Keeps the fetch history as a list ordered newest first, stored as JSON at saveDataPath. The file
 * is read only once, on the first access to the list. Each add rewrites the whole file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using CommonTypes;


namespace Data
{
    public class DataGetResultCollection 
    {
        public string saveDataPath { get; set; }
        private List<DataGetResult> m_results;
        private DataContractJsonSerializer m_serializer;

        /// <summary>
        /// The wrapper is read-only, so callers can only add entries through add, which also saves.
        /// The first read loads the file.
        /// </summary>
        public IList<DataGetResult> dataGetResults
        {
            get
            {
                return results.AsReadOnly();
            }
        }

        /// <summary>
        /// A missing or unreadable file gives an empty list, so a damaged history is replaced on
        /// the next save. Once the list is loaded, changing saveDataPath does not reload it.
        /// </summary>
        protected List<DataGetResult> results
        {
            get
            {
                if ( m_results != null )
                {
                    return m_results;
                }

                try
                {
                    if( File.Exists( saveDataPath ) )
                    {
                        using( Stream stream = File.OpenRead( saveDataPath ) )
                        {
                            m_results = (List<DataGetResult>) m_serializer.ReadObject( stream );
                        }
                    }
                }
                catch( Exception )
                {
                    m_results = null;
                }
                if ( m_results == null )
                {
                    m_results = new List< DataGetResult >();
                }
                return m_results;
            }
        }

        public DataGetResultCollection( string filePath)
        {
            saveDataPath = filePath;
            m_serializer = new DataContractJsonSerializer( typeof( List<DataGetResult>));
        }

        public void add( DataGetResult r )
        {
            // Inserting at index 0 keeps the newest result first.
            results.Insert(0, r );
            saveData();
        }

        private void saveData()
        {
            if ( m_results == null )
            {
                return;
            }
            // File.Create overwrites the existing file. Exceptions from the write reach the caller
            // of add.
            using( Stream stream = File.Create( saveDataPath ) )
            {
                m_serializer.WriteObject( stream, results );
            }
        }
    }
}
