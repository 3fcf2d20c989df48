/*
 * Exports the dish list from the database into an XML file and shows that file's contents in a
 * grid. It also holds static helpers that round-trip an object through XmlSerializer and an
 * XmlElement. The two buttons share only the file path, so bnXem shows whatever bnCapNhat last
 * wrote. Serialize and Deserialize swallow every exception and return null instead.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using NhaHangSql;


namespace NhaHang.KeToan
{
    public partial class CapNhat : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Writes the object with a serializer built for its runtime type, so a derived instance
        /// keeps its own fields. It then reparses the bytes into a new XmlDocument and returns that
        /// document's root element.
        /// </summary>
        public static XmlElement Serialize(object transformObject)
        {
            XmlElement xmlElement = null;
            try
            {
                //create a memory stream
                MemoryStream ms = new MemoryStream();

                // Prepare a XmlSerializer based on the type of the object passed in
                XmlSerializer xmlFormat = new XmlSerializer(transformObject.GetType());

                //serialize the object to ms
                xmlFormat.Serialize(ms, transformObject);

                //set stream position to the start
                ms.Position = 0;

                //load stream into a doc
                XmlDocument doc = new XmlDocument();
                // The stream was rewound just above because Load reads from the current position,
                // and at the end of the written data it would find no document.
                doc.Load(ms);

                xmlElement = doc.DocumentElement;
            }
            catch
            { }

            //return the xml element
            return xmlElement;
        }

        public static object Deserialize(XmlElement xmlElement, Type tp)
        {
            object entry = null;
            try
            {
                // The element is turned back into text and UTF-8 bytes so the serializer can read
                // it as a stream; a null element or a type mismatch ends with null being returned.
                Stream xmlStream = StringToStream(xmlElement.OuterXml);
                XmlSerializer formatter = new XmlSerializer(tp);
                entry = formatter.Deserialize(xmlStream);
            }
            catch
            {
            }
            return entry;
        }

        /// <summary>
        /// Wraps the UTF-8 bytes of the string in a memory stream positioned at its start.
        /// </summary>
        public static Stream StringToStream(string str)
        {
            MemoryStream stream = null;
            try
            {
                stream  = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));
            }
            catch{ }
            finally
            {

                stream.Position = 0;
            }

            return stream;
        }

        protected void bnCapNhat_Click(object sender, EventArgs e)
        {
            // Takes the dish table from the database and writes it to the app-relative XML file
            // that bnXem reads.
            DataTable dt = XuLy.GetMonAnSql();
             XuLy.setMonXML(dt, "~/KeToan/XML/Mon.xml");
        }

        protected void bnXem_Click(object sender, EventArgs e)
        {
            gvMonXml.DataSource = XuLy.GetMonAn("~/KeToan/XML/Mon.xml") ;
            gvMonXml.DataBind();
        }


    }
}
