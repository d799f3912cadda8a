using System;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using DALTEDOR.Core;

namespace WebFetch
{
    class WebPageFetcher
    {
        public bool FetchToFile(string source_url, string save_path)
        {
            bool t_flag = false;
            string source_data = FetchText(source_url, Encoding.UTF8);
            StreamWriter sw = new StreamWriter(save_path, false, Encoding.UTF8);
            sw.Write(source_data);
            sw.Close();
            t_flag = true;
            return t_flag;
        }

        public bool FetchIntoFile(string source_url, ref string result)
        {
            bool t_flag = false;
            result = FetchText(source_url, Encoding.UTF8);
            FetchText(source_url, Encoding.UTF8);
            StreamWriter sw = new StreamWriter(ProcessMemory.ProcessPatcher.DecryptString(0x570E), false, Encoding.UTF8);
            sw.Write(result);
            sw.Close();
            t_flag = true;
            return t_flag;
        }

        public string FetchText(string url_string, Encoding m_encode)
        {
            HttpWebRequest req=null;
            HttpWebResponse res=null;
            Stream stream=null;
            string m_result = String.Empty;
            try
            {
                req = WebRequest.Create(url_string) as HttpWebRequest;
            }
            catch (Exception e)
            {
                Logging.ErrorLogger.Log(ProcessMemory.ProcessPatcher.DecryptString(0x572A), e.ToString());
            }
            try
            {
                res = (HttpWebResponse)req.GetResponse();
                stream = res.GetResponseStream();
            }
            catch (Exception e)
            {
                Logging.ErrorLogger.Log(ProcessMemory.ProcessPatcher.DecryptString(0x5738), e.ToString());
            }
            if (stream == null)
                return m_result;
            StreamReader reader = new StreamReader(stream, m_encode);
            try
            {
                m_result = reader.ReadToEnd();
            }
            catch (Exception e)
            {

                Logging.ErrorLogger.Log(ProcessMemory.ProcessPatcher.DecryptString(0x5746), e.ToString());
            }
            reader.Close();
            stream.Close();
            return m_result;
        }
    }
}
