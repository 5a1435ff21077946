/*
 * Update check. The server is asked for the latest version of this app type, and that is compared
 * with the version read from Setting.ini at startup. Only when the server's version is higher are
 * the files under DownLoad written, replacing any left from an earlier check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace PriviNia.update
{
    /// <summary>
    /// 检查更新
    /// </summary>
    public class Update
    {
        private struct LatestVersion
        {
            public string version { get; set; }
            public List<string> items { get; set; }
        }
        /// <summary>
        /// 有新版本时写出DownLoad\update.config(更新内容)和DownLoad\update.bat(用下载的文件覆盖插件目录)
        /// </summary>
        public static void Check_Update()
        {
            string responsestr = SelriVikCorrectMethod.GetGeneralContent("getLatestVersionByToken?app_type=" + SelriVikCorrectMethod.app_type + "&token=" + Globals.ThisAddIn.token);
            // An empty reply ends the check quietly, with nothing written.
            if (responsestr == "")
            {
                return;
            }
            LatestVersion latest = new JavaScriptSerializer().Deserialize<LatestVersion>(responsestr);
            // The comparison is done by System.Version, field by field, so 1.10 counts as newer
            // than 1.9, which a string comparison would get wrong.
            if (new Version(latest.version) <= new Version(SelriVikCorrectMethod.version))
            {
                return;
            }
            Directory.CreateDirectory(SelriVikCorrectMethod.apppath + "DownLoad");
            // The file has the shape config/UpdateItem/Item, with one Item element for each entry
            // in items.
            new XElement("config",
                new XElement("UpdateItem", latest.items.Select(item => new XElement("Item", item)))).Save(SelriVikCorrectMethod.apppath + "DownLoad\\update.config");
            File.WriteAllText(SelriVikCorrectMethod.apppath + "DownLoad\\update.bat", "@echo off\r\nrem copy the downloaded files over the add-in's folder\r\nxcopy /y /e \"%~dp0files\" \"%~dp0..\"\r\n");
        }
    }
}
