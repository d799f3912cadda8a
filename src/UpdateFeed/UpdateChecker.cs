using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using DALTEDOR.Core;

namespace UpdateFeed
{
    class UpdateChecker
    {
        public void ReadUpdateFeed(string cdm_dir, ref UpdateInfo upd, ref List<UpdateFile> upd_files, ref List<ProgramEntry> newer_files)
        {           
            string xml_name = cdm_dir + ProcessMemory.ProcessPatcher.DecryptString(0x5530);
            DownloadFile(xml_name);

            if (!AppHelpers.AppActions.IsFile(xml_name))
                return;
            z.XmlDocumentWrapper xmlDoc = new z.XmlDocumentWrapper(xml_name);
            XmlNodeList xmlNodeList = null;
            try
            {
                xmlNodeList = xmlDoc.SelectNodes(ProcessMemory.ProcessPatcher.DecryptString(0x5552));
            }
            catch
            {
                return;
            }
            upd = new UpdateInfo();
            upd_files = new List<UpdateFile>();
            newer_files = new List<ProgramEntry>();

            xmlNodeList = xmlDoc.SelectNodes(ProcessMemory.ProcessPatcher.DecryptString(0x5578));
            upd.Version=xmlNodeList.Item(0).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x559E)].Value.Trim();
            upd.Url = xmlNodeList.Item(0).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x55AC)].Value.Trim();
            upd.Date = xmlNodeList.Item(0).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x55BA)].Value.Trim();

            xmlNodeList = xmlDoc.SelectNodes(ProcessMemory.ProcessPatcher.DecryptString(0x55CC));
            for (int k = 0; k < xmlNodeList.Count; k++)
            {
                UpdateFile upd_file = new UpdateFile();
                upd_file.Name = xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x55F2)].Value.Trim();
                upd_file.Location = xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x5600)].Value.Trim();                
                try
                {
                    upd_file.Checksum = xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x560A)].Value.Trim();
                }
                catch
                {
                }
                upd_files.Add(upd_file);
            }


            xmlNodeList = xmlDoc.SelectNodes(ProcessMemory.ProcessPatcher.DecryptString(0x5618));
            for (int k = 0; k < xmlNodeList.Count; k++)
            {
                if (xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x563A)].Value.Trim().Equals(AppHelpers.AppActions.GetRegVerType().ToString(),StringComparison.CurrentCultureIgnoreCase))
                {
                    ProgramEntry file = new ProgramEntry();
                    file.Id = xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x564C)].Value.Trim();
                    file.Name = xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x565A)].Value.Trim();
                    file.Version = xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x5662)].Value.Trim();
                    file.Path = xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x566C)].Value.Trim();
                    file.Url = xmlNodeList.Item(k).Attributes[ProcessMemory.ProcessPatcher.DecryptString(0x567A)].Value.Trim();
                    newer_files.Add(file);
                }
            }
        }

        private bool IsEarlierDate(string date1, string date2)
        {
            bool t_flag = false;
            try
            {
                if (Convert.ToDateTime(date1) < Convert.ToDateTime(date2))
                {
                    t_flag = true;
                }
            }
            catch { }
            return t_flag;
        }

        public bool DownloadFile(string save_path)
        {
            string xml_url = ProcessMemory.ProcessPatcher.DecryptString(0x568C);
            bool t_flag = false;
            try
            {
                WebRequest req = WebRequest.Create(xml_url);
                Application.DoEvents();
                WebResponse res = req.GetResponse();
                Application.DoEvents();
                if (res.ContentLength > 0)
                {
                    try
                    {
                        WebClient client = new WebClient();
                        Application.DoEvents();
                        client.DownloadFile(xml_url, save_path);
                        t_flag = true;
                    }
                    catch { }
                }
            }
            catch
            {
            }
            return t_flag;
        }

        public struct UpdateInfo
        {
            public string Version;
            public string Date;
            public string Url;
        }


        public struct UpdateFile
        {
            public string Name;
            public string Location;
            public string Checksum;
        }

        public struct ProgramEntry
        {
            public string Name;
            public string Id;
            public string Url;
            public string Version;
            public string Path;
        }
    }
}
