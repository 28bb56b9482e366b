/*
 * Unity component that asks the query system for a database connection on Start and disposes it
 * when the using block ends. CreateQState reads id and text_id rows from the qstate table and
 * opens an indented QState.xml under the configured directory, disposing writer and reader in
 * reverse order.
 */
using Common.Query;
using Velnotra;
using System.Xml;
using UnityEngine;

namespace Game
{
    class QTablesToXmlWriter : MonoBehaviour
    {
        [SerializeField]
        string directory;

        void Start()
        {
            Connection conn = QuerySystem.Query<Connection>("RequestConnection");
            using (conn){
            }
        }

        void CreateQState(Connection conn)
        {
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Indent = true,
                NewLineChars = "\r\n"
            };

            QueryReader reader = conn.ExecuteQuery("SELECT id, text_id FROM qstate");
            string path = directory + @"\QState.xml";
            using (reader){
                using (XmlWriter writer = XmlWriter.Create(path, settings)){
                }
            }
        }
    }
}
