#region Using Directive

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace DALTEDOR
{
    /// <summary>
    /// 下载图片图表
    /// </summary>
    public class DownloadPICPanel : UserControl
    {               
        public delegate void MediaLinkIPDelegate(string strTitle, string strIP, PreviewRSSPic.LinkType eLinkType);
        public event MediaLinkIPDelegate MediaLinkIPEvent;
        
        private int i_PositionX = 3;        
        private int i_PositionY = 4;
        
        private PreviewRSSPic objNewPreview;
        private int i_Index;

        public DownloadPICPanel()
        {
            this.InitializeComponent();
            this.ClearThumbNail();           
        }
        #region AddThumbNail
        /// <summary>
        /// AddThumbNail
        /// </summary>
        /// <param name="strTitle">名字</param>
        /// <param name="strPubDate">发布日期</param>
        /// <param name="strThumbNailURL">缩略图URL</param>
        /// <param name="strLink">媒体链接</param>
        /// <param name="strLinkNoSource">其他格式的媒体链接</param>
        /// <param name="strThumbNailFullName">缩略图本地路径</param>
        /// <param name="bLoadImg">是否加载图片</param>
        public void AddThumbNail(string strTitle, string strPubDate, string strThumbNailURL, string strLink, string strLinkNoSource, string strThumbNailFullName, bool bLoadImg)
        {
            try
            {
                objNewPreview = new PreviewRSSPic();
                objNewPreview.Left = i_PositionX;
                objNewPreview.Top = i_PositionY;
                objNewPreview.Title = strTitle;
                objNewPreview.PubDate = strPubDate;
                objNewPreview.Link = strLink;
                objNewPreview.ItemNo = this.Controls.Count + 1;
                objNewPreview.LinkNoSource = strLinkNoSource;
                objNewPreview.ThumbNailIP = strThumbNailURL;
                objNewPreview.ThumbNailLocal = strThumbNailFullName;
                if (bLoadImg)
                {
                    objNewPreview.ThumbNailPIC = Image.FromFile(strThumbNailFullName);
                }
                objNewPreview.MediaLinkIPEvent += new PreviewRSSPic.MediaLinkIPDelegate(AddPanelBtn_MediaLinkIPEvent);
                if (this.IsHandleCreated)
                {
                    this.Invoke(new ArrangeAction(AddLinkPanel));
                }
                else
                {
                    this.AddLinkPanel();
                }
                this.Update();
                i_PositionX = i_PositionX + 247;
                i_Index++;
                if (i_Index % 3 == 0)
                {
                    i_PositionX = 3;
                    i_PositionY = i_PositionY + 80;
                }
            }
            catch
            {
            }
        }
        #endregion
        #region AddThumbNail
        /// <summary>
        /// AddThumbNail
        /// </summary>
        public void AddThumbNail(string strTitle, string strLink, string strThumbNailURL, System.IO.Stream streamPIC)
        {                                     
            objNewPreview = new PreviewRSSPic();
            objNewPreview.Left = i_PositionX;
            objNewPreview.Top = i_PositionY;
            objNewPreview.Title = strTitle;
            objNewPreview.Link = strLink;
            objNewPreview.ThumbNailIP = strThumbNailURL;
            objNewPreview.ThumbNailPIC = Image.FromStream(streamPIC);
            objNewPreview.MediaLinkIPEvent += new PreviewRSSPic.MediaLinkIPDelegate(AddPanelBtn_MediaLinkIPEvent);
            
            if (this.IsHandleCreated)
            {
                this.Invoke(new ArrangeAction(AddLinkPanel));
            }
            else
            {
                this.AddLinkPanel();
            }
            
            this.Update();
            i_PositionX = i_PositionX + 247;            
            i_Index++;
            if (i_Index % 3 == 0)
            {
                i_PositionX = 3;
                i_PositionY = i_PositionY + 80;
            }                        
        }                
        #endregion

        private void AddLinkPanel()
        {
            this.Controls.Add(objNewPreview);

            #region AutoScroll处理

            int iIndex = this.Controls.Count;
            if (iIndex - 1 >= 6)
            {
                if ((iIndex - 1) % 3 == 0)
                {
                    this.Height = this.Height + 80;
                }
            }
            
            #endregion
        }

        private delegate void ArrangeAction();        
        #region ClearThumbNail
        public void ClearThumbNail()
        {
            while (this.Controls != null && this.Controls.Count > 0)
            {
                ((PreviewRSSPic)this.Controls[0]).MediaLinkIPEvent -= new PreviewRSSPic.MediaLinkIPDelegate(AddPanelBtn_MediaLinkIPEvent);
                ((PreviewRSSPic)this.Controls[0]).DisposePicture();
                this.Controls.Remove(this.Controls[0]);
            }
            i_PositionX = 3;
            i_PositionY = 4;
            i_Index = 0;
            this.Refresh();
        }
        #endregion

        #region AddPanelBtn_MediaLinkEvent        
        private void AddPanelBtn_MediaLinkIPEvent(string strTitle, string strIP, PreviewRSSPic.LinkType eLinkType)
        {
            if (MediaLinkIPEvent != null)
                MediaLinkIPEvent(strTitle, strIP, eLinkType);
        }
        #endregion

        /// <summary>
        /// 是否启用自动滚动.
        /// </summary>
        public bool SetAutoScroll
        {
            get
            {
                return this.AutoScroll;
            }
            set
            {
                this.AutoScroll = value;
            }
        }

        #region InitializeComponent

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ThumbNailPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ThumbNailPanel";
            this.Size = new System.Drawing.Size(771, 193);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
