/*
 * Shows a playback window beside a playlist grid that is backed by a DataTable. On construction it
 * reads the saved folder, or falls back to a default one, and walks it recursively. AddFiles then
 * keeps the paths whose extension is on the video list and appends them as rows. Length and format
 * are read only the first time a row is played, in PlayItemAtIndex. Buttons, menu items, drops and
 * a one-second timer all read and change _PlayMediaState and _CurrentItemIndex, and the timer
 * counts elapsed seconds, moves the progress slider and advances at the end. Stop, Pause and
 * Resume change the state and then call SetButtonImages.
 */
using System;

using System.Collections.Generic;

using System.Windows.Forms;

using System.Drawing;

using System.Text;

using System.IO;

using System.Threading;

using MediaInfoLib;
using AppHelpers;
using Logging;
using App.Text;
using TimeFormatting;
using h;
using Media;
using Builders;
using ProcessMemory;

using System.Data;

namespace DALTEDOR
{

    /// <summary>
    /// A UserControl whose playlist rows are addressed by one index that is used both on
    /// dataViewVideoList and on the grid's Rows collection. This works because the grid is bound to
    /// that view and users cannot add, delete or sort rows through the grid itself.
    /// </summary>
    public class VideoPlayerNew : UserControl

    {

        /// <summary>
        /// A new reader is created each time a row that has not yet been probed is played. It
        /// supplies the duration and the video format.
        /// </summary>
        private MediaInfoReader _MediaInfo = null;

        /// <summary>
        /// The formatted total length of the current item. tskBarPlayingProcess_ValueChanged
        /// appends it after the elapsed time.
        /// </summary>
        private string strTotalDuration = "";



        /// <summary>
        /// Seconds counted by the timer for the current item. It is reset to 0 in PlayItemAtIndex
        /// and taken from the slider after a drag.
        /// </summary>
        private int iCount = 0;

        /// <summary>
        /// Length of the current item in seconds. It is also the slider's Maximum, and the timer
        /// stops playback once iCount reaches it.
        /// </summary>
        private int iDurationSecond = 0;

        private string _DefaultVideoFolder = "";



        /// <summary>
        /// One row per listed file. Its columns come from CreateTableSchema, and
        /// ChangeDefaultFolder and the options dialog clear it.
        /// </summary>
        private DataTable _Table = null;



        /// <summary>
        /// The table's DefaultView, bound to the grid. The view position and the grid row index are
        /// treated as the same number everywhere.
        /// </summary>
        private DataView dataViewVideoList;



        /// <summary>
        /// The grid row that was last painted in the playing colour. PlayItemAtIndex turns it back
        /// to black before painting the next row, and Remove and Delete set it to null after
        /// stopping that item.
        /// </summary>
        private DataGridViewRow _LastPlayingRow1 = null;

        /// <summary>
        /// Set when a press on the progress slider begins, so that MouseUp seeks only for a drag
        /// that started on the slider.
        /// </summary>
        private bool _IsMouseDown = false;

        private System.ComponentModel.IContainer components = null;

        private MediaPlayer mediaPlayer1;
        private ColorSlider tskBarPlayingProcess;
        private ColorSlider tskBarEffect;
        private System.Windows.Forms.PictureBox picBxOpen;
        private System.Windows.Forms.PictureBox picBxPlayStop;
        private System.Windows.Forms.PictureBox picBxPrevious;
        private System.Windows.Forms.PictureBox picBxPlayPause;
        private System.Windows.Forms.PictureBox picBxNext;
        private System.Windows.Forms.PictureBox picBxVolume;
        private System.Windows.Forms.Panel pnlPlayer;
        private System.Windows.Forms.Panel pnlControlBar;
        private System.Windows.Forms.Panel pnlPlayList;
        private System.Windows.Forms.Panel pnlVideoList;
        private System.Windows.Forms.Panel pnlListHeader;
        private System.Windows.Forms.Label lblListTitle;
        private System.Windows.Forms.Panel pnlPlayWindow;
        private System.Windows.Forms.Panel pnlAdvertise;
        private System.Windows.Forms.PictureBox picBxAdd;
        private System.Windows.Forms.PictureBox picBxOption;
        private System.Windows.Forms.PictureBox picBxRemove;
        private System.Windows.Forms.PictureBox picBxDelete;
        private System.Windows.Forms.Timer tmrDisplayVideoPlayingProcess;
        private System.Windows.Forms.PictureBox picBxRefresh;
        private System.Windows.Forms.LinkLabel linkLblAdInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextMenuMedia;
        private System.Windows.Forms.ToolStripMenuItem tsmPlay;
        private System.Windows.Forms.ToolStripMenuItem tsmRemove;
        private System.Windows.Forms.ToolStripMenuItem tsmDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmRefresh;
        private System.Windows.Forms.ToolStripMenuItem tsmAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmOption;
        private DataGridViewAdv dataGridViewVideoList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLength;
        private System.Windows.Forms.ToolStripMenuItem tsmOpenFileLocation;

        /// <summary>
        /// Playing, Pause or Stop. picBxPlayPause_Click uses it to choose between start, resume and
        /// pause, and SetButtonImages uses it to choose the images.
        /// </summary>
        private PlayMediaState _PlayMediaState = PlayMediaState.Stop;

        /// <summary>
        /// Index of the current row in the view. -1 means that no row has been chosen, either at
        /// start or after the list was emptied or reloaded.
        /// </summary>
        private int _CurrentItemIndex = -1;



        /// <summary>
        /// The table must be created and bound before LoadVideoList runs, because AddFiles writes
        /// new rows through dataViewVideoList.
        /// </summary>
        public VideoPlayerNew()

        {

            InitializeComponent();



            // Clears the text that InitializeComponent put in the time label, so nothing is shown
            // until an item plays.
            this.label1.Text = null;



            // The end of a file is left to tmrDisplayVideoPlayingProcess_Tick, which stops and moves
            // on; the player's StopEvent also follows Stop itself, so it is not taken for an end.
            this.mediaPlayer1.PlayEvent += delegate { mediaPlayer_PlayEvent(true); };


            // An empty result means no folder has been saved, so the code below picks the default
            // folder.
            _DefaultVideoFolder = AppHelpers.AppActions.ReadSetting(ProcessPatcher.DecryptString(52606), ProcessPatcher.DecryptString(52632));

            if (_DefaultVideoFolder.Length < 1)
            {

                _DefaultVideoFolder = AppHelpers.AppActions.GetDefaultVideoFolder();

            }



            InitIcons();



            // The view, the grid binding and the file scan follow in this order. With the binding
            // in place, AddFiles finds the grid row count equal to the view count.
            this._Table = new DataTable();

            this.CreateTableSchema(_Table);



            this.dataViewVideoList = this._Table.DefaultView;

            this.dataGridViewVideoList.DataSource = this.dataViewVideoList;



            LoadVideoList();



        }



        /// <summary>
        /// Turns five buttons on when the list has rows and off when it is empty. The Stop button
        /// is not touched here; SetButtonImages enables and disables it.
        /// </summary>
        private void CheckVideoListCount()

        {

            if (this.dataViewVideoList.Count > 0)

            {

                this.picBxPrevious.Enabled = true;

                this.picBxNext.Enabled = true;

                this.picBxPlayPause.Enabled = true;



                this.picBxRemove.Enabled = true;

                this.picBxDelete.Enabled = true;



            }

            else

            {

                this.picBxPrevious.Enabled = false;

                this.picBxNext.Enabled = false;

                this.picBxPlayPause.Enabled = false;



                this.picBxRemove.Enabled = false;

                this.picBxDelete.Enabled = false;

            }



        }



        /// <summary>
        /// Defines eight columns: four strings, an int with default 0, two bools with default false
        /// and another int with default 0. AddFiles fills only two string columns of a new row, so
        /// the others keep these defaults until PlayItemAtIndex probes the file.
        /// </summary>
        private void CreateTableSchema(DataTable table)

        {

            DataColumn column = null;



            column = new DataColumn(ProcessPatcher.DecryptString(52662), typeof(string));

            table.Columns.Add(column);



            column = new DataColumn(ProcessPatcher.DecryptString(52684), typeof(string));

            table.Columns.Add(column);



            column = new DataColumn(ProcessPatcher.DecryptString(52702), typeof(string));

            table.Columns.Add(column);



            column = new DataColumn(ProcessPatcher.DecryptString(52722), typeof(string));

            table.Columns.Add(column);

            column = new DataColumn(ProcessPatcher.DecryptString(52760), typeof(int));

            column.DefaultValue = 0;

            table.Columns.Add(column);



            column = new DataColumn(ProcessPatcher.DecryptString(52786), typeof(bool));

            column.DefaultValue = false;

            table.Columns.Add(column);



            column = new DataColumn(ProcessPatcher.DecryptString(52804), typeof(bool));

            column.DefaultValue = false;

            table.Columns.Add(column);

            column = new DataColumn(ProcessPatcher.DecryptString(52820), typeof(int));

            column.DefaultValue = 0;

            table.Columns.Add(column);



        }



        /// <summary>
        /// Reacts to playback starting or ending; the constructor subscribes it to PlayEvent with
        /// true. With true it restores the volume, starts the timer, enables the slider, sets the
        /// state to Playing and paints the row green. With false it paints the row red and moves to
        /// the next row.
        /// </summary>
        void mediaPlayer_PlayEvent(bool IsPlaying)

        {

            // Reads _CurrentItemIndex, so PlayItemAtIndex has to set that index before the player
            // raises PlayEvent. An index outside the grid throws here.
            _LastPlayingRow1 = dataGridViewVideoList.Rows[_CurrentItemIndex];



            if (IsPlaying)

            {

                //再度设置音量大小

                this.mediaPlayer1.GetOutputWindow.setVolume(this.tskBarEffect.Value);



                // The timer's Interval is 1000 ms, so each tick adds one second to iCount.
                this.tmrDisplayVideoPlayingProcess.Start();





                this.tskBarPlayingProcess.Enabled = true;



                this.tskBarPlayingProcess.Cursor = System.Windows.Forms.Cursors.Hand;



                // The state is set before SetButtonImages so that the play/pause button switches
                // to the pause images.
                this._PlayMediaState = PlayMediaState.Playing;

                SetButtonImages();



                this.mediaPlayer1.GetOutputWindow.Enabled = true;



                // The colour 28,142,47 marks the playing row. SelectionForeColor is set as well so
                // the text stays green while the row is highlighted;
                // dataGridViewVideoList_CellEnter applies the same rule when selection moves
                // later.
                _LastPlayingRow1.Cells[ProcessPatcher.DecryptString(52842)].Style.ForeColor = Color.FromArgb((int)(((byte)(28))), ((int)(((byte)(142)))), ((int)(((byte)(47)))));

                if (_LastPlayingRow1.Selected)
                {

                    _LastPlayingRow1.Cells[ProcessPatcher.DecryptString(52870)].Style.SelectionForeColor = Color.FromArgb((int)(((byte)(28))), ((int)(((byte)(142)))), ((int)(((byte)(47)))));

                }

            }

            else
            {

                _LastPlayingRow1.Cells[ProcessPatcher.DecryptString(52898)].Style.ForeColor = Color.Red;

                if (_LastPlayingRow1.Selected)
                {

                    _LastPlayingRow1.Cells[ProcessPatcher.DecryptString(52926)].Style.SelectionForeColor = Color.Red;

                }



                // Commits any pending grid edit before the index moves on to another row.
                this.dataGridViewVideoList.EndEdit();



                #region // Play Mode



                // When playback ends, the index moves to the next row. On the last row the method
                // returns without wrapping and the index stays on that row.
                _CurrentItemIndex++;

                if (_CurrentItemIndex > this.dataViewVideoList.Count - 1)

                {

                    _CurrentItemIndex--;

                    return;

                }



                // Plays the row the index now points to, after the last-row check above has
                // passed.
                PlayItemAtIndex();

                #endregion

            }

        }



        /// <summary>
        /// Translates the control's texts before base.OnLoad raises Load, so Load handlers see the
        /// translated text.
        /// </summary>
        protected override void OnLoad(EventArgs e)

        {

            h.Translator.TranslateControl(this);



            base.OnLoad(e);

        }



        /// <summary>
        /// The Tag holds the link target that linkLblAdInfo_Click opens; the text is only what is
        /// shown.
        /// </summary>
        public void SetAdvertiseInfo(string strText, string strTag)

        {

            this.linkLblAdInfo.Text = strText;

            this.linkLblAdInfo.Tag = strTag;

        }



        /// <summary>
        /// Collects every path under the default folder and passes them to AddFiles. Files already
        /// in the list are skipped there, so calling this again only appends new files. Each path
        /// gets a prefix from DecryptString, Remove(0,1) drops the first character and the rest is
        /// split on '|'. Both steps therefore depend on that prefix being the one-character '|'.
        /// </summary>
        public void LoadVideoList()

        {
            // If the folder does not exist, the list is left exactly as it is.
            if (!AppHelpers.AppActions.DirectoryExists(_DefaultVideoFolder)) return;


            StringBuilder sbVideoFileName = new StringBuilder();



            ReadFiles(_DefaultVideoFolder, ref sbVideoFileName);



            if (sbVideoFileName.Length > 0)

            {

                string strFileNames = sbVideoFileName.ToString().Remove(0, 1);

                string[] _arrFileNames = strFileNames.Split('|');



                // The index of an already listed file is not used here; loading never starts
                // playback.
                int firstExistItemIndex = 0;

                this.AddFiles(_arrFileNames, out firstExistItemIndex);

            }

        }



        /// <summary>
        /// Recursion has no depth limit. Only the GetFiles call is guarded, so an exception from
        /// GetDirectories reaches the caller.
        /// </summary>
        private void ReadFiles(string path, ref StringBuilder sbVideoFileName)

        {

            // This walks the folder tree depth-first and collects every file, video or not.
            // AddFiles filters them later. A folder that may not be read is skipped.
            string[] names;

            try
            {

                // Directory.GetFiles returns full paths, and AddFiles stores and compares them as
                // the file's identity.
                names = Directory.GetFiles(path);

            }
            catch (UnauthorizedAccessException)
            {

                return;

            }



            if (names.Length > 0)
            {

                foreach (string name in names)
                {

                    sbVideoFileName.Append(ProcessPatcher.DecryptString(52954)).Append(name);

                }

            }



            string[] dirs = Directory.GetDirectories(path);



            if (dirs != null && dirs.Length > 0)
            {

                foreach (string dir in dirs)
                {

                    ReadFiles(dir, ref sbVideoFileName);

                }
            }

        }



        #region // Initialize icons of Play G



        /// <summary>
        /// Gives each button a HoverImageHandler with images for mouse down, enter and leave. Only
        /// some buttons also get a mouse-up image. SetButtonImages later replaces the play/pause
        /// handler whenever the state changes.
        /// </summary>
        private void InitIcons()
        {

            HoverImageHandler handler = new HoverImageHandler(this.picBxOpen);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.OpenDown);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.OpenHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.OpenNormal);



            handler = new HoverImageHandler(this.picBxPlayPause);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.PlayDown);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.PlayHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.PlayNormal);

            handler.SetMouseUpImage(DALTEDOR.Properties.Resources.PlayHover);



            handler = new HoverImageHandler(this.picBxPrevious);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.PreviousDown);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.PreviousHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.PreviousNormal);

            handler.SetMouseUpImage(DALTEDOR.Properties.Resources.PreviousHover);



            handler = new HoverImageHandler(this.picBxNext);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.NextDown);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.NextHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.NextNormal);

            handler.SetMouseUpImage(DALTEDOR.Properties.Resources.NextHover);



            handler = new HoverImageHandler(this.picBxPlayStop);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.StopDown);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.StopHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.StopNormal);

            handler.SetMouseUpImage(DALTEDOR.Properties.Resources.StopHover);



            //add

            handler = new HoverImageHandler(this.picBxAdd);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.AddNormal);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.AddHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.AddNormal);



            handler = new HoverImageHandler(this.picBxRemove);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.RemoveNormal);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.RemoveHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.RemoveNormal);



            handler = new HoverImageHandler(this.picBxDelete);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.DeleteNormal);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.DeleteHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.DeleteNormal);



            handler = new HoverImageHandler(this.picBxOption);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.OptionNormal);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.OptionHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.OptionNormal);



            handler = new HoverImageHandler(this.picBxRefresh);

            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.RefreshNormal);

            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.RefreshHover);

            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.RefreshNormal);

            handler.SetMouseUpImage(DALTEDOR.Properties.Resources.RefreshHover);

        }



        #endregion



        /// <summary>
        /// Plays the row at _CurrentItemIndex, which must be a valid view index. If the row has
        /// never been probed, it reads the duration from MediaInfoReader or falls back to
        /// MediaLength, and stores the seconds, a video flag, a probed flag and the formatted
        /// length. It then reads the seconds back, sets up the slider, stops any current item and
        /// calls Play. Any exception is logged and the player is left as it was before the failing
        /// step.
        /// </summary>
        private void PlayItemAtIndex()
        {

            try
            {

                // An empty list returns at once; this also covers Previous and Next producing -1
                // or 0 on an empty grid.
                if (this.dataViewVideoList.Count < 1) return;



                // A row that has been removed from the grid reports Index -1, so its style is not
                // touched.
                if (_LastPlayingRow1 != null && _LastPlayingRow1.Index > -1)
                {

                    //set fore color as if it's not playing now

                    _LastPlayingRow1.Cells[ProcessPatcher.DecryptString(52960)].Style.ForeColor = Color.Black;

                    if (_LastPlayingRow1.Selected)
                    {

                        _LastPlayingRow1.Cells[ProcessPatcher.DecryptString(52988)].Style.SelectionForeColor = Color.Black;

                    }

                }



                // Scrolls the grid so the row about to play is visible.
                if (!this.dataGridViewVideoList.Rows[_CurrentItemIndex].Displayed)
                {

                    this.dataGridViewVideoList.FirstDisplayedScrollingRowIndex = _CurrentItemIndex;

                }



                // The view row and the grid row share one index, because the grid is bound to this
                // view.
                DataRowView drv = this.dataViewVideoList[_CurrentItemIndex];



                _LastPlayingRow1 = dataGridViewVideoList.Rows[_CurrentItemIndex];



                string strTotal = drv[ProcessPatcher.DecryptString(53016)].ToString();

                iDurationSecond = 0;



                string strFileName = drv[ProcessPatcher.DecryptString(53038)].ToString();



                // This bool column marks a row whose length was already read. Once it is set to
                // true below, later plays skip probing entirely.
                if (!(bool)(drv[ProcessPatcher.DecryptString(53076)]))
                {

                    _MediaInfo = new MediaInfoReader();
                    _MediaInfo.Open(strFileName);

                    string strDur = _MediaInfo.GetInfo(MediaInfoReader.InfoKind.Duration);

                    // Falls back to MediaLength when the reader returns a marker value, an empty
                    // string or a number below 1. Because the || checks run left to right, Convert
                    // runs only on a non-empty string. A non-numeric value throws there and is
                    // logged by the outer catch.
                    if (strDur == ProcessPatcher.DecryptString(53092) || strDur.Length == 0 || Convert.ToInt32(strDur) < 1)
                    {

                        long duration = MediaLength.GetVideoDuration(strFileName);

                        // When no duration can be found, a marker text is written into the length
                        // cell and the method returns without playing. The probed flag stays
                        // false, so the next attempt probes again.
                        if (duration < 1)
                        {

                            drv[ProcessPatcher.DecryptString(53174)] = ProcessPatcher.DecryptString(53106);

                            return;

                        }
                        else
                        {

                            strDur = duration.ToString();

                        }
                    }



                    // Reading the format has its own try, so a failure only makes the item count
                    // as non-video. The codec value is read but not kept.
                    string strVideoFormat;

                    try
                    {

                        strVideoFormat = _MediaInfo.GetInfo(MediaInfoReader.InfoKind.VideoFormat);

                        _MediaInfo.GetInfo(MediaInfoReader.InfoKind.VideoCodec);

                    }

                    catch

                    {

                        strVideoFormat = "";

                    }



                    // The value is used as seconds: for example "95" becomes 95, shown through
                    // FormatDuration and used as the slider Maximum and the timer's limit.
                    iDurationSecond = Convert.ToInt32(strDur);

                    string strTotalTime = TimeFormatting.DurationFormatter.FormatDuration(iDurationSecond);



                    //修改表中的信息

                    drv[ProcessPatcher.DecryptString(53114)] = iDurationSecond;

                    // True when a video format string was found. It is later passed to the player
                    // as IsVideo.
                    drv[ProcessPatcher.DecryptString(53140)] = ((strVideoFormat.Length > 0) ? true : false);

                    drv[ProcessPatcher.DecryptString(53158)] = true;



                    // Writes the formatted length shown in the grid. EndEdit commits the row
                    // changes.
                    this.dataViewVideoList[_CurrentItemIndex].Row[ProcessPatcher.DecryptString(53174)] = strTotalTime;

                    this.dataViewVideoList[_CurrentItemIndex].EndEdit();

                }



                // Read back from the table, so probed rows and cached rows reach the player in the
                // same way.
                iDurationSecond = Convert.ToInt32(drv[ProcessPatcher.DecryptString(53192)]);



                strTotalDuration = TimeFormatting.DurationFormatter.FormatDuration(iDurationSecond);



                // Maximum equals the length in seconds, so each timer tick moves the thumb by one
                // unit.
                this.tskBarPlayingProcess.Maximum = this.iDurationSecond;

                this.tskBarPlayingProcess.Value = 0;



                this.iCount = 0;



                // Stops the previous item before the new Play. Stop resets the slider and clears
                // label1, and in its Stop branch SetButtonImages writes to the row at the new
                // _CurrentItemIndex.
                if (PlayMediaState.Stop != this._PlayMediaState)
                {

                    Stop();

                }



                this.mediaPlayer1.IsVideo = Convert.ToBoolean(drv[ProcessPatcher.DecryptString(53218)]);

                this.mediaPlayer1.Duration = this.iDurationSecond;

                // The timer does not start here; mediaPlayer_PlayEvent, hooked to PlayEvent in the
                // constructor, starts it and sets the Playing state.
                this.mediaPlayer1.Play(strFileName, this.mediaPlayer1.IsVideo);



                // Sets the initial time text. From then on tskBarPlayingProcess_ValueChanged
                // rewrites it on every slider change.
                this.label1.Text = ProcessPatcher.DecryptString(53236) + strTotalDuration;

            }

            catch (Exception ex)
            {

                // Errors are only logged; the user sees no message and the state fields keep
                // whatever was set before the failure.
                Logging.ErrorLogger.Log(GlobalVariable.strAppName, ex.ToString());

            }

        }



        /// <summary>
        /// Builds a new HoverImageHandler for picBxPlayPause on every call, with pause images while
        /// playing and play images otherwise. In the Stop branch it also hides the player, writes a
        /// value into the current row and disables the Stop button, so _CurrentItemIndex must point
        /// at a row of the view at that moment.
        /// </summary>
        private void SetButtonImages()
        {

            if (_PlayMediaState == PlayMediaState.Playing)
            {

                this.picBxPlayStop.Enabled = true;



                HoverImageHandler handler = new HoverImageHandler(this.picBxPlayPause);

                handler.SetImage(DALTEDOR.Properties.Resources.PauseNormal);

                handler.SetMouseDownImage(DALTEDOR.Properties.Resources.PauseDown);

                handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.PauseHover);

                handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.PauseNormal);

                handler.SetMouseUpImage(DALTEDOR.Properties.Resources.PauseHover);

            }

            else if (_PlayMediaState == PlayMediaState.Pause)
            {

                HoverImageHandler handler = new HoverImageHandler(this.picBxPlayPause);

                handler.SetImage(DALTEDOR.Properties.Resources.PlayNormal);

                handler.SetMouseDownImage(DALTEDOR.Properties.Resources.PlayDown);

                handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.PlayHover);

                handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.PlayNormal);

                handler.SetMouseUpImage(DALTEDOR.Properties.Resources.PlayHover);

            }

            else if (_PlayMediaState == PlayMediaState.Stop)
            {

                this.mediaPlayer1.Visible = false;



                this.dataViewVideoList[_CurrentItemIndex].Row[ProcessPatcher.DecryptString(53262)] = ProcessPatcher.DecryptString(53284);



                this.picBxPlayStop.Enabled = false;



                HoverImageHandler handler = new HoverImageHandler(this.picBxPlayPause);

                handler.SetImage(DALTEDOR.Properties.Resources.PlayNormal);

                handler.SetMouseDownImage(DALTEDOR.Properties.Resources.PlayDown);

                handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.PlayHover);

                handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.PlayNormal);

                handler.SetMouseUpImage(DALTEDOR.Properties.Resources.PlayHover);

            }

        }



        /// <summary>
        /// Does nothing unless paused. The timer restarts without resetting iCount, so the elapsed
        /// count continues from where it stopped.
        /// </summary>
        public void Resume()

        {

            if (_PlayMediaState == PlayMediaState.Pause)
            {

                this.mediaPlayer1.Resume();

                this.tmrDisplayVideoPlayingProcess.Start();



                this._PlayMediaState = PlayMediaState.Playing;

                SetButtonImages();

            }

        }



        /// <summary>
        /// Does nothing unless playing. Stopping the timer freezes iCount and the slider at the
        /// paused second.
        /// </summary>
        public void Pause()

        {

            if (_PlayMediaState == PlayMediaState.Playing)
            {

                this.mediaPlayer1.Pause();

                this.tmrDisplayVideoPlayingProcess.Stop();



                this._PlayMediaState = PlayMediaState.Pause;

                SetButtonImages();

            }

        }

        /// <summary>
        /// Can be called in any state. The player's own Stop is skipped when already stopped, but
        /// hiding, stopping the timer and resetting the slider and label always run.
        /// </summary>
        public void Stop()

        {

            this.mediaPlayer1.Hide();



            if (PlayMediaState.Stop != this._PlayMediaState)
            {

                this.mediaPlayer1.Stop();

            }





            this.tmrDisplayVideoPlayingProcess.Stop();



            this._PlayMediaState = PlayMediaState.Stop;



            SetButtonImages();



            this.tskBarPlayingProcess.Enabled = false;

            // If setting Value raises ValueChanged, its handler rewrites label1. The label is
            // cleared after this line, so it ends up empty either way.
            this.tskBarPlayingProcess.Value = 0;

            this.tskBarPlayingProcess.Cursor = Cursors.Default;



            //清空时间

            this.label1.Text = null;

        }



        /// <summary>
        /// 判断视频列表中是否已有该文件。
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="iExistedVideoIndex"></param>
        /// <returns></returns>
        private bool IsVideoInList(string strFile, out int iExistedVideoIndex)
        {
            // A linear scan comparing full paths without case, using the current culture. It
            // reports the first match, and -1 with false when there is none.
            bool isExist = false;

            iExistedVideoIndex = -1;

            int count = this.dataViewVideoList.Count;

            for (int i = 0; i < count; i++)
            {

                DataRowView _DataRow = this.dataViewVideoList[i];

                string strFileFullName = _DataRow[ProcessPatcher.DecryptString(53290)].ToString();

                if (strFileFullName.Equals(strFile, StringComparison.CurrentCultureIgnoreCase))
                {

                    isExist = true;

                    if (iExistedVideoIndex < 0)
                    {

                        iExistedVideoIndex = i;

                    }

                    break;

                }


            }


            return isExist;

        }



        /// <summary>

        /// 返回真正添加上的视频的数量

        /// </summary>

        /// <param name="arrFileName"></param>

        /// <param name="iFirstExistItemIndex"></param>

        public int AddFiles(string[] arrFileName, out int iFirstExistItemIndex)
        {
            // Returns how many rows were appended and skips null, listed and non-video names.
            // IsVideoInList rewrites the out index for every non-null name. For example, with [A
            // listed at row 2, B new], the out value ends at -1 while the return value is 1.
            string strTitle = null;

            int iAddedCount = 0;

            iFirstExistItemIndex = -1;

            try
            {

                int iCurrentTotalCount;

                foreach (string strFullName in arrFileName)
                {

                    if (strFullName == null) continue;


                    if (IsVideoInList(strFullName, out iFirstExistItemIndex))
                    {

                        continue;

                    }


                    if (!IsVideoFile(strFullName))
                    {

                        continue;

                    }



                    strTitle = AppActions.GetFileTitle(strFullName);



                    //添加数据到仓库。

                    iCurrentTotalCount = dataGridViewVideoList.Rows.Count;


                    // AddNew appends a row with the column defaults; the two cells are filled and
                    // EndEdit commits the row to the table.
                    this.dataViewVideoList.AddNew();



                    this.dataViewVideoList[iCurrentTotalCount].Row[ProcessPatcher.DecryptString(53328)] = strTitle;

                    this.dataViewVideoList[iCurrentTotalCount].Row[ProcessPatcher.DecryptString(53350)] = strFullName;

                    this.dataViewVideoList[iCurrentTotalCount].EndEdit();

                    iAddedCount++;

                }


            }
            catch (Exception ex)
            {

                // An exception ends the loop; the rows added before it stay and are counted in the
                // returned number.
                Logging.ErrorLogger.Log(ProcessPatcher.DecryptString(53388), ex.ToString());

            }



            // Called after every add attempt, so the buttons also update after a partial failure.
            CheckVideoListCount();



            return iAddedCount;

        }



        /// <summary>

        /// 判断一个文件的类型是否是视频文件。

        /// </summary>

        /// <param name="strFullName"></param>

        /// <returns></returns>

        private bool IsVideoFile(string strFullName)
        {

            // Compares the file's extension against each entry of a comma-separated list, ignoring
            // case. An empty extension returns false before the list is read.
            string strFileType = null;



            strFileType = AppActions.GetFileExtension(strFullName);



            if (strFileType.Length < 1)

            {

                return false;

            }


            // The list is fetched again for every file that is checked.
            string[] arrFileTypeList = CommaListReader.GetCommaSeparatedValues();


            foreach (string strVideoFileType in arrFileTypeList)
            {

                if (strFileType.Equals(strVideoFileType, StringComparison.CurrentCultureIgnoreCase))
                {

                    return true;

                }

            }


            return false;

        }



        /// <summary>
        /// Lets the user pick files through a filtered dialog, adds them and starts playback. It
        /// plays the first appended row when any were added, otherwise the already listed match
        /// reported by AddFiles. If neither applies, nothing plays.
        /// </summary>
        private void picBxOpen_Click(object sender, EventArgs e)
        {

            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {

                fileDialog.Filter = ProcessPatcher.DecryptString(53402);

                fileDialog.Multiselect = true;



                if (fileDialog.ShowDialog() == DialogResult.OK)
                {

                    int _OldRowCount = this.dataViewVideoList.Count;

                    int _NewRowIndex;



                    StringBuilder sbFileName = new StringBuilder();



                    foreach (string strFileName in fileDialog.FileNames)
                    {

                        sbFileName.Append(ProcessPatcher.DecryptString(54890)).Append(strFileName);

                    }


                    if (sbFileName.Length > 0)
                    {

                        string strFileNames = sbFileName.ToString().Remove(0, 1);

                        string[] _arrFileNames = strFileNames.Split('|');



                        int outFirstExistItemIndex;

                        if (this.AddFiles(_arrFileNames, out outFirstExistItemIndex) > 0)
                        {

                            // The list had _OldRowCount rows and new rows are appended after them.
                            // With 3 rows and 2 added files, playback starts at index 3, the first
                            // added row, even when some names were already listed.
                            _NewRowIndex = _OldRowCount;



                            CheckVideoListCount();

                            _CurrentItemIndex = _NewRowIndex;

                            PlayItemAtIndex();

                        }
                        else if (outFirstExistItemIndex > -1)
                        {

                            // Reached only when nothing was appended; AddFiles leaves here the row
                            // of the last name when that file was already listed.
                            _CurrentItemIndex = outFirstExistItemIndex;

                            PlayItemAtIndex();

                        }
                    }
                }
            }
        }



        private void picBxPlayStop_Click(object sender, EventArgs e)

        {

            Stop();

        }

        /// <summary>
        /// Steps the index back by one and plays that row.
        /// </summary>
        private void picBxPrevious_Click(object sender, EventArgs e)

        {

            // Previous wraps from the first row, or from no row chosen yet, to the last.
            if (_CurrentItemIndex <= 0)

            {

                // On an empty grid this gives -1, and PlayItemAtIndex then returns on its count
                // check.
                _CurrentItemIndex = this.dataGridViewVideoList.Rows.Count - 1;

            }

            else
            {

                _CurrentItemIndex--;

            }



            PlayItemAtIndex();

        }



        /// <summary>
        /// One button serves three states: from Stop it plays the current row, or row 0 if none is
        /// chosen; from Pause it resumes; while playing it pauses.
        /// </summary>
        private void picBxPlayPause_Click(object sender, EventArgs e)

        {

            if (PlayMediaState.Stop == this._PlayMediaState)
            {

                if (_CurrentItemIndex < 0)
                {

                    _CurrentItemIndex = 0;

                }

                // Guards an index left past the end of the list, so only a valid row is played.
                if (_CurrentItemIndex <= this.dataViewVideoList.Count - 1)
                {

                    PlayItemAtIndex();

                }
            }

            else if (this._PlayMediaState == PlayMediaState.Pause)
            {

                this.Resume();

            }

            else
            {

                //Playing

                this.Pause();

            }
        }



        /// <summary>
        /// Moves forward and wraps around. For example, with 5 rows index 4 goes to 0, and -1 also
        /// goes to 0 because -1 is below 4.
        /// </summary>
        private void picBxNext_Click(object sender, EventArgs e)

        {

            if (_CurrentItemIndex >= this.dataGridViewVideoList.Rows.Count - 1)

            {

                _CurrentItemIndex = 0;

            }

            else
            {

                _CurrentItemIndex++;

            }



            PlayItemAtIndex();

        }





        /// <summary>
        /// Walks the default folder again; only files not yet listed are appended, and rows for
        /// files that have disappeared stay in the list.
        /// </summary>
        private void picBxRefresh_Click(object sender, EventArgs e)

        {

            LoadVideoList();

        }



        /// <summary>
        /// Like Open but with no filter and no playback; AddFiles still keeps only listed video
        /// extensions.
        /// </summary>
        private void picBxAdd_Click(object sender, EventArgs e)

        {

            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {

                fileDialog.Multiselect = true;



                if (fileDialog.ShowDialog() == DialogResult.OK)
                {

                    StringBuilder sbFileName = new StringBuilder();



                    foreach (string strFileName in fileDialog.FileNames)
                    {

                        sbFileName.Append(ProcessPatcher.DecryptString(54896)).Append(strFileName);

                    }


                    if (sbFileName.Length > 0)
                    {

                        string strFileNames = sbFileName.ToString().Remove(0, 1);

                        string[] _arrFileNames = strFileNames.Split('|');



                        int iFirstExistItemIndex = 0;

                        this.AddFiles(_arrFileNames, out iFirstExistItemIndex);
                    }
                }
            }

            // The button image is reset after the dialog whether or not any files were chosen.
            picBxAdd.Image = DALTEDOR.Properties.Resources.AddNormal;
        }



        /// <summary>
        /// Removes the selected rows from the list after a confirmation, without touching the files
        /// on disk. The message text comes from the translator.
        /// </summary>
        private void picBxRemove_Click(object sender, EventArgs e)

        {

            if (this.dataGridViewVideoList.SelectedRows == null || this.dataGridViewVideoList.SelectedRows.Count < 1) return;


            string msg = ProcessPatcher.DecryptString(54902);

            msg = h.Translator.GetText(ProcessPatcher.DecryptString(55008));



            if (ErrorLogger.ShowConfirm(msg, System.Windows.Forms.MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;

            string strCurrentFile = null;

            string strSelectedFile = null;



            foreach (DataGridViewRow row in this.dataGridViewVideoList.SelectedRows)
            {
                // Before anything has been played there is no current file to compare.
                strCurrentFile = _CurrentItemIndex < 0 ? "" : this.dataViewVideoList[_CurrentItemIndex].Row[ProcessPatcher.DecryptString(55020)].ToString();

                strSelectedFile = this.dataViewVideoList[row.Index].Row[ProcessPatcher.DecryptString(55058)].ToString();



                // The playing item is stopped before its row goes away, and the 500 ms sleep
                // blocks the UI thread once for each such stop.
                if (_LastPlayingRow1 != null && strCurrentFile.Equals(strSelectedFile) && (_PlayMediaState != PlayMediaState.Stop))
                {
                    Stop();

                    Thread.Sleep(500);

                    _LastPlayingRow1 = null;
                }


                // A row above the current one moves the current row up by one.
                if (row.Index < _CurrentItemIndex) _CurrentItemIndex--;

                // Removing a grid row bound to the view also removes the matching DataRow from the
                // table.
                this.dataGridViewVideoList.Rows.Remove(row);

            }





            // Clamps the index to the last row when the current row itself was removed from the
            // end, and sets -1 when the list is empty.
            if (dataViewVideoList.Count > 0)

            {

                if (_CurrentItemIndex > dataViewVideoList.Count - 1)
                {

                    _CurrentItemIndex = dataViewVideoList.Count - 1;

                }

            }

            else

            {

                _CurrentItemIndex = -1;

            }



            CheckVideoListCount();

        }





        /// <summary>
        /// Works like Remove, but each selected file is also deleted on disk through
        /// AppActions.DeleteFile before its row is removed.
        /// </summary>
        private void picBxDelete_Click(object sender, EventArgs e)

        {

            if (this.dataGridViewVideoList.SelectedRows == null || this.dataGridViewVideoList.SelectedRows.Count < 1) return;


            string msg = ProcessPatcher.DecryptString(55096);

            msg = h.Translator.GetText(ProcessPatcher.DecryptString(55202));



            if (ErrorLogger.ShowConfirm(msg, System.Windows.Forms.MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;



            foreach (DataGridViewRow row in this.dataGridViewVideoList.SelectedRows)
            {

                // The _LastPlayingRow1 test runs first, so the lookup at _CurrentItemIndex only
                // happens after a row has been played.
                if (_LastPlayingRow1 != null && this.dataViewVideoList[row.Index].Row[ProcessPatcher.DecryptString(55214)].ToString().Equals(this.dataViewVideoList[_CurrentItemIndex].Row[ProcessPatcher.DecryptString(55252)].ToString()) && (_PlayMediaState != PlayMediaState.Stop))
                {
                    Stop();

                    Thread.Sleep(500);

                    _LastPlayingRow1 = null;
                }



                // The file is deleted after any playback of it has been stopped and the 500 ms
                // wait has passed.
                AppActions.DeleteFile(this.dataViewVideoList[row.Index].Row[ProcessPatcher.DecryptString(55290)].ToString());



                // A row above the current one moves the current row up by one.
                if (row.Index < _CurrentItemIndex) _CurrentItemIndex--;

                this.dataGridViewVideoList.Rows.Remove(row);

            }





            //重新整理序号

            if (dataViewVideoList.Count > 0)

            {

                if (_CurrentItemIndex > dataViewVideoList.Count - 1)
                {

                    _CurrentItemIndex = dataViewVideoList.Count - 1;

                }
            }

            else

            {

                _CurrentItemIndex = -1;

            }



            CheckVideoListCount();

        }



        /// <summary>

        /// 添加视频文件所在的目录。

        /// </summary>

        /// <param name="strDefaultVideoFolder"></param>

        public void ChangeDefaultFolder(string strDefaultVideoFolder)

        {

            // A folder equal to the current one, ignoring case, changes nothing. A null argument
            // throws at Equals.
            if (strDefaultVideoFolder.Equals(_DefaultVideoFolder, StringComparison.CurrentCultureIgnoreCase))
            {

                return;

            }


            _DefaultVideoFolder = strDefaultVideoFolder;



            // The folder is saved under the same setting keys the constructor reads, so it is used
            // at the next start.
            AppActions.WriteSetting(ProcessPatcher.DecryptString(55328),

                ProcessPatcher.DecryptString(55354),

                _DefaultVideoFolder);



            if (PlayMediaState.Stop != this._PlayMediaState)
            {

                Stop();

            }




            // Clearing the rows removes them from the bound view and grid before the new folder is
            // scanned.
            this._Table.Rows.Clear();

            // The old index would point into the cleared list.
            _CurrentItemIndex = -1;



            LoadVideoList();
        }





        /// <summary>
        /// Applies a folder chosen in the options dialog with the same steps as
        /// ChangeDefaultFolder. The early return for an unchanged folder also skips the image reset
        /// at the end.
        /// </summary>
        private void picBxOption_Click(object sender, EventArgs e)

        {

            using (OptionsForm optionForm = new OptionsForm())
            {
                if (optionForm.ShowDialog() == DialogResult.OK)
                {
                    if (optionForm.GetDefaultFolder.Equals(_DefaultVideoFolder, StringComparison.CurrentCultureIgnoreCase))
                    {

                        return;

                    }


                    _DefaultVideoFolder = optionForm.GetDefaultFolder;



                    AppActions.WriteSetting(ProcessPatcher.DecryptString(55384),

                        ProcessPatcher.DecryptString(55410),

                        _DefaultVideoFolder);



                    if (PlayMediaState.Stop != this._PlayMediaState)
                    {

                        Stop();

                    }




                    this._Table.Rows.Clear();

                    _CurrentItemIndex = -1;



                    LoadVideoList();
                }


                picBxOption.Image = DALTEDOR.Properties.Resources.OptionNormal;
            }

        }



        //play Video



        private void tmrDisplayVideoPlayingProcess_Tick(object sender, EventArgs e)
        {

            try
            {

                // Each tick counts one second. With a length of 3, ticks one and two move the
                // slider to 1 and 2, and tick three stops playback. It moves to the next row
                // unless the current one is the last. Exceptions are ignored.
                this.iCount++;

                if (this.iCount >= this.iDurationSecond)
                {

                    // The timer is disabled first so that no further tick runs while Stop and the
                    // next Play are in progress.
                    this.tmrDisplayVideoPlayingProcess.Enabled = false;
                    Stop();

                    if (_CurrentItemIndex < dataViewVideoList.Count - 1)

                    {

                        // Reuses the Next button's logic; this row is not the last, so it only
                        // increments the index and plays.
                        picBxNext_Click(null, null);

                    }
                }
                else
                {

                    this.tskBarPlayingProcess.Value = iCount;

                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Stops the timer while the thumb is held, so ticks do not move it away from the user.
        /// </summary>
        private void tskBarPlayingProcess_MouseDown(object sender, MouseEventArgs e)

        {

            _IsMouseDown = true;

            if (PlayMediaState.Playing == this._PlayMediaState)
            {

                this.tmrDisplayVideoPlayingProcess.Stop();

            }
        }



        /// <summary>
        /// Applies a drag only while playing: iCount takes the slider's value and the player seeks
        /// there. A drag while paused moves the slider but leaves iCount and the player as they
        /// were.
        /// </summary>
        private void tskBarPlayingProcess_MouseUp(object sender, MouseEventArgs e)

        {

            if (_IsMouseDown)
            {

                _IsMouseDown = false;

                if (PlayMediaState.Playing == this._PlayMediaState)
                {

                    this.iCount = this.tskBarPlayingProcess.Value;

                    SeekToCurrentPosition();

                    this.tmrDisplayVideoPlayingProcess.Start();

                }

            }

        }



        private void tskBarPlayingProcess_ValueChanged(object sender, EventArgs e)

        {

            // Shows the elapsed time next to the total, for both timer ticks and user drags.
            int iValue = tskBarPlayingProcess.Value;



            string strPlayedDuration = TimeFormatting.DurationFormatter.FormatDuration(iValue);



            this.label1.Text = strPlayedDuration + ProcessPatcher.DecryptString(55440) + strTotalDuration;

        }



        private void SeekToCurrentPosition()

        {

            // iCount is in seconds, the same unit the timer counts in.
            mediaPlayer1.SeekVideo(this.iCount);

        }



        private int _VolumeCached = 50;

        /// <summary>
        /// Applies a new volume right away when an output window exists. mediaPlayer_PlayEvent
        /// applies the slider value again each time playback starts.
        /// </summary>
        private void tskBarEffect_ValueChanged(object sender, EventArgs e)

        {

            _VolumeCached = tskBarEffect.Value;

            if (this.mediaPlayer1.GetOutputWindow != null)

            {

                mediaPlayer1.GetOutputWindow.setVolume(tskBarEffect.Value);

            }

        }



        private void dataGridViewVideoList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)

        {

            if (this.dataViewVideoList.Count < 1) return;



            // Uses the grid's CurrentRow rather than the clicked cell's row. DoEvents handles
            // pending window messages before probing and playing start.
            _CurrentItemIndex = this.dataGridViewVideoList.CurrentRow.Index;

            System.Windows.Forms.Application.DoEvents();

            PlayItemAtIndex();

        }



        /// <summary>
        /// Adds dropped files directly and walks dropped folders recursively; nothing starts
        /// playing.
        /// </summary>
        private void dataGridViewVideoList_DragDrop(object sender, DragEventArgs e)

        {

            Array files = (Array)e.Data.GetData(DataFormats.FileDrop, false);

            StringBuilder sbFileName = new StringBuilder();

            for (int i = 0; i < files.Length; i++) //Returns files

            {

                string strFileFullName = files.GetValue(i).ToString();

                // Any path that is not a file is treated as a folder and walked.
                if (AppHelpers.AppActions.IsFile(strFileFullName))

                {

                    sbFileName.Append(ProcessPatcher.DecryptString(55450)).Append(strFileFullName);

                }

                else

                {

                    ReadFiles(strFileFullName, ref sbFileName);

                }

            }



            if (sbFileName.Length > 0)

            {

                string strFileNames = sbFileName.ToString().Remove(0, 1);

                string[] _arrFileNames = strFileNames.Split('|');



                int firstExistItemIndex = 0;

                this.AddFiles(_arrFileNames, out firstExistItemIndex);

            }

        }



        /// <summary>
        /// Accepting file drops with the Link effect lets DragDrop fire; any other data gets None
        /// and is refused.
        /// </summary>
        private void dataGridViewVideoList_DragEnter(object sender, DragEventArgs e)

        {

            if (e.Data.GetDataPresent(DataFormats.FileDrop))

                e.Effect = DragDropEffects.Link;

            else

                e.Effect = DragDropEffects.None;

        }



        #region // Drop files into player .



        /// <summary>
        /// A public entry point so that a host can forward its own drop events into the play-window
        /// logic.
        /// </summary>
        public void AddPlayVideoFiles(object sender, DragEventArgs e)
        {

            pnlPlayWindow_DragDrop(sender, e);

        }



        /// <summary>

        /// 将视频文件拖动到这里进行播放。

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void pnlPlayWindow_DragDrop(object sender, DragEventArgs e)
        {

            // Wired to drops on both the panel and the player. It adds the dropped files and plays
            // the first new row, or the listed match when nothing new was added.
            Array files = (Array)e.Data.GetData(DataFormats.FileDrop, false);



            //record the row

            int _OldRowCount = this.dataViewVideoList.Count;

            int _NewRowIndex;



            StringBuilder sbFileName = new StringBuilder();

            for (int i = 0; i < files.Length; i++) //Returns files

            {

                string strFileFullName = files.GetValue(i).ToString();

                if (AppHelpers.AppActions.IsFile(strFileFullName))
                {
                    sbFileName.Append(ProcessPatcher.DecryptString(55456)).Append(strFileFullName);

                }
                else
                {

                    ReadFiles(strFileFullName, ref sbFileName);

                }
            }


            if (sbFileName.Length > 0)
            {

                string strFileNames = sbFileName.ToString().Remove(0, 1);

                string[] _arrFileNames = strFileNames.Split('|');



                // AddFiles reports an index here only when the last name checked was already in
                // the list.
                int outFirstExistItemIndex = -1;
                if (this.AddFiles(_arrFileNames, out outFirstExistItemIndex) > 0)
                {

                    //如果有文件被添加进来，定位到新视频的第一项。

                    _NewRowIndex = _OldRowCount;



                    _CurrentItemIndex = _NewRowIndex;

                    PlayItemAtIndex();

                    return;

                }
                else if (outFirstExistItemIndex > -1)
                {

                    //没有视频文件被添加进来。

                    _CurrentItemIndex = outFirstExistItemIndex;

                    PlayItemAtIndex();

                }

            }
        }

        #endregion



        private void pnlPlayWindow_DragEnter(object sender, DragEventArgs e)

        {

            if (e.Data.GetDataPresent(DataFormats.FileDrop))

                e.Effect = DragDropEffects.Link;

            else

                e.Effect = DragDropEffects.None;

        }





        /// <summary>
        /// A link with no Tag does nothing; SetAdvertiseInfo is where the Tag is set.
        /// </summary>
        private void linkLblAdInfo_Click(object sender, EventArgs e)

        {

            string strUrl = null;



            LinkLabel link = sender as LinkLabel;



            if (link.Tag == null) return;



            strUrl = link.Tag.ToString();



            AppActions.OpenUrl(strUrl);

        }



        #region // Contex menu related events.



        /// <summary>
        /// Enables Refresh only when the list has rows. Play, Delete and Open File Location are
        /// enabled only when some row is selected.
        /// </summary>
        private void contextMenuMedia_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            if (this.dataViewVideoList.Count < 1)
            {

                tsmRefresh.Enabled = false;

            }

            else
            {

                tsmRefresh.Enabled = true;

            }



            if (this.dataGridViewVideoList.SelectedRows == null || this.dataGridViewVideoList.SelectedRows.Count < 1)
            {

                tsmPlay.Enabled = false;

                tsmDelete.Enabled = false;

                tsmOpenFileLocation.Enabled = false;

            }
            else
            {

                tsmPlay.Enabled = true;

                tsmDelete.Enabled = true;

                tsmOpenFileLocation.Enabled = true;

            }

        }





        #region // contex events



        /// <summary>
        /// Chooses the action by comparing the clicked item's Tag with fixed strings; an item
        /// without a Tag is ignored. The menu is hidden and messages are pumped first, so the menu
        /// is gone before a dialog opens or a file is probed.
        /// </summary>
        private void contextMenuMedia_ItemClicked(object sender, ToolStripItemClickedEventArgs e)

        {

            if (e.ClickedItem.Tag == null) return;



            contextMenuMedia.Hide();



            //e.ClickedItem.Tag: will be used to find out which sub menu has been clicked.



            string strFlag = e.ClickedItem.Tag.ToString();



            System.Windows.Forms.Application.DoEvents();



            if (strFlag.Equals(ProcessPatcher.DecryptString(55462)))
            {

                if (this.dataViewVideoList.Count < 1) return;


                // Plays the first selected row; CellMouseDown has already moved the selection to
                // the row that was right-clicked.
                _CurrentItemIndex = this.dataGridViewVideoList.SelectedRows[0].Index;

                PlayItemAtIndex();

            }
            else if (strFlag.Equals(ProcessPatcher.DecryptString(55474)))
            {

                picBxAdd_Click(null, null);

            }
            else if (strFlag.Equals(ProcessPatcher.DecryptString(55484)))
            {

                picBxRemove_Click(null, null);

            }
            else if (strFlag.Equals(ProcessPatcher.DecryptString(55500)))
            {

                picBxDelete_Click(null, null);

            }
            else if (strFlag.Equals(ProcessPatcher.DecryptString(55516)))
            {

                picBxRefresh_Click(null, null);

            }
            else if (strFlag.Equals(ProcessPatcher.DecryptString(55534)))
            {

                picBxOption_Click(null, null);

            }
            else if (strFlag.Equals(ProcessPatcher.DecryptString(55552)))
            {

                // Opens the folder of the first selected row's file.
                AppActions.OpenFileLocation(this.dataViewVideoList[this.dataGridViewVideoList.SelectedRows[0].Index].Row[ProcessPatcher.DecryptString(55582)].ToString());

            }
        }





        #endregion



        private void dataGridViewVideoList_CellEnter(object sender, DataGridViewCellEventArgs e)

        {

            // Keeps the playing row green while it is selected. Any other row, or any row once
            // stopped, gets black selected text.
            if (_CurrentItemIndex == e.RowIndex && (PlayMediaState.Stop != this._PlayMediaState))
            {

                this.dataGridViewVideoList.Rows[e.RowIndex].Cells[ProcessPatcher.DecryptString(55620)].Style.SelectionForeColor = Color.FromArgb((int)(((byte)(28))), ((int)(((byte)(142)))), ((int)(((byte)(47)))));

            }
            else
            {

                this.dataGridViewVideoList.Rows[e.RowIndex].Cells[ProcessPatcher.DecryptString(55648)].Style.SelectionForeColor = Color.Black;

            }
        }



        //得到右击消息,选择该行单元

        private void dataGridViewVideoList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)

        {

            // A right click selects only the row under the cursor, so the context menu acts on it.
            // Header cells have RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {

                if (e.Button == MouseButtons.Right)
                {

                    this.dataGridViewVideoList.ClearSelection();

                    this.dataGridViewVideoList.Rows[e.RowIndex].Selected = true;

                }

            }
        }





        #endregion



        /// <summary>
        /// components holds the items created with it in InitializeComponent, the context menu and
        /// the timer. Both are disposed here along with the base control.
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
        /// Builds the layout. The player starts hidden, the progress slider and transport buttons
        /// start disabled until an item plays or CheckVideoListCount runs, and the timer Interval
        /// is 1000 ms to match the one-second counting. The grid is read-only with full-row
        /// selection and is given colName and colLength. Drops on the panel and on the player share
        /// one handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlPlayer = new System.Windows.Forms.Panel();
            this.pnlPlayWindow = new System.Windows.Forms.Panel();
            this.mediaPlayer1 = new MediaPlayer();
            this.pnlControlBar = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tskBarPlayingProcess = new ColorSlider();
            this.tskBarEffect = new ColorSlider();
            this.picBxOpen = new System.Windows.Forms.PictureBox();
            this.picBxVolume = new System.Windows.Forms.PictureBox();
            this.picBxPlayStop = new System.Windows.Forms.PictureBox();
            this.picBxNext = new System.Windows.Forms.PictureBox();
            this.picBxPrevious = new System.Windows.Forms.PictureBox();
            this.picBxPlayPause = new System.Windows.Forms.PictureBox();
            this.pnlPlayList = new System.Windows.Forms.Panel();
            this.pnlVideoList = new System.Windows.Forms.Panel();
            this.dataGridViewVideoList = new DataGridViewAdv();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuMedia = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOption = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenFileLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlAdvertise = new System.Windows.Forms.Panel();
            this.linkLblAdInfo = new System.Windows.Forms.LinkLabel();
            this.pnlListHeader = new System.Windows.Forms.Panel();
            this.picBxRefresh = new System.Windows.Forms.PictureBox();
            this.picBxOption = new System.Windows.Forms.PictureBox();
            this.picBxRemove = new System.Windows.Forms.PictureBox();
            this.picBxDelete = new System.Windows.Forms.PictureBox();
            this.picBxAdd = new System.Windows.Forms.PictureBox();
            this.lblListTitle = new System.Windows.Forms.Label();
            this.tmrDisplayVideoPlayingProcess = new System.Windows.Forms.Timer(this.components);
            this.pnlPlayer.SuspendLayout();
            this.pnlPlayWindow.SuspendLayout();
            this.pnlControlBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBxOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxPlayStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxPrevious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxPlayPause)).BeginInit();
            this.pnlPlayList.SuspendLayout();
            this.pnlVideoList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVideoList)).BeginInit();
            this.contextMenuMedia.SuspendLayout();
            this.pnlAdvertise.SuspendLayout();
            this.pnlListHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBxRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPlayer
            // 
            this.pnlPlayer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(178)))));
            this.pnlPlayer.Controls.Add(this.pnlPlayWindow);
            this.pnlPlayer.Controls.Add(this.pnlControlBar);
            this.pnlPlayer.Location = new System.Drawing.Point(7, 13);
            this.pnlPlayer.Name = ProcessPatcher.DecryptString(55676);
            this.pnlPlayer.Size = new System.Drawing.Size(540, 458);
            this.pnlPlayer.TabIndex = 42;
            // 
            // pnlPlayWindow
            // 
            this.pnlPlayWindow.AllowDrop = true;
            this.pnlPlayWindow.BackColor = System.Drawing.Color.Black;
            this.pnlPlayWindow.Controls.Add(this.mediaPlayer1);
            this.pnlPlayWindow.Location = new System.Drawing.Point(1, 1);
            this.pnlPlayWindow.Name = ProcessPatcher.DecryptString(55696);
            this.pnlPlayWindow.Size = new System.Drawing.Size(538, 399);
            this.pnlPlayWindow.TabIndex = 2;
            this.pnlPlayWindow.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlPlayWindow_DragDrop);
            this.pnlPlayWindow.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlPlayWindow_DragEnter);
            // 
            // mediaPlayer1
            // 
            this.mediaPlayer1.AllowDrop = true;
            this.mediaPlayer1.BackColor = System.Drawing.Color.Black;
            this.mediaPlayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaPlayer1.IsVideo = true;
            this.mediaPlayer1.Location = new System.Drawing.Point(0, 0);
            this.mediaPlayer1.Name = ProcessPatcher.DecryptString(55720);
            this.mediaPlayer1.Size = new System.Drawing.Size(538, 399);
            this.mediaPlayer1.TabIndex = 0;
            this.mediaPlayer1.Visible = false;
            this.mediaPlayer1.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlPlayWindow_DragDrop);
            this.mediaPlayer1.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlPlayWindow_DragEnter);
            // 
            // pnlControlBar
            // 
            this.pnlControlBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.pnlControlBar.Controls.Add(this.label1);
            this.pnlControlBar.Controls.Add(this.tskBarPlayingProcess);
            this.pnlControlBar.Controls.Add(this.tskBarEffect);
            this.pnlControlBar.Controls.Add(this.picBxOpen);
            this.pnlControlBar.Controls.Add(this.picBxVolume);
            this.pnlControlBar.Controls.Add(this.picBxPlayStop);
            this.pnlControlBar.Controls.Add(this.picBxNext);
            this.pnlControlBar.Controls.Add(this.picBxPrevious);
            this.pnlControlBar.Controls.Add(this.picBxPlayPause);
            this.pnlControlBar.Location = new System.Drawing.Point(1, 400);
            this.pnlControlBar.MaximumSize = new System.Drawing.Size(538, 57);
            this.pnlControlBar.MinimumSize = new System.Drawing.Size(538, 57);
            this.pnlControlBar.Name = ProcessPatcher.DecryptString(55748);
            this.pnlControlBar.Size = new System.Drawing.Size(538, 57);
            this.pnlControlBar.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(115)))), ((int)(((byte)(166)))));
            this.label1.Location = new System.Drawing.Point(427, 30);
            this.label1.Name = ProcessPatcher.DecryptString(55764);
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 42;
            this.label1.Text = ProcessPatcher.DecryptString(55782);
            // 
            // tskBarPlayingProcess
            // 
            this.tskBarPlayingProcess.BackColor = System.Drawing.Color.Transparent;
            this.tskBarPlayingProcess.BarInnerColor = System.Drawing.Color.LightGray;
            this.tskBarPlayingProcess.BarOuterColor = System.Drawing.Color.Silver;
            this.tskBarPlayingProcess.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.tskBarPlayingProcess.ElapsedInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(101)))), ((int)(((byte)(144)))));
            this.tskBarPlayingProcess.ElapsedOuterColor = System.Drawing.Color.SkyBlue;
            this.tskBarPlayingProcess.Enabled = false;
            this.tskBarPlayingProcess.LargeChange = 1u;
            this.tskBarPlayingProcess.Location = new System.Drawing.Point(15, 3);
            this.tskBarPlayingProcess.Name = ProcessPatcher.DecryptString(55824);
            this.tskBarPlayingProcess.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tskBarPlayingProcess.Size = new System.Drawing.Size(504, 17);
            this.tskBarPlayingProcess.SmallChange = 0u;
            this.tskBarPlayingProcess.TabIndex = 40;
            this.tskBarPlayingProcess.ThumbInnerColor = System.Drawing.Color.LightGray;
            this.tskBarPlayingProcess.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.tskBarPlayingProcess.ThumbSize = 8;
            this.tskBarPlayingProcess.Value = 0;
            this.tskBarPlayingProcess.ValueChanged += new System.EventHandler(this.tskBarPlayingProcess_ValueChanged);
            this.tskBarPlayingProcess.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tskBarPlayingProcess_MouseDown);
            this.tskBarPlayingProcess.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tskBarPlayingProcess_MouseUp);
            // 
            // tskBarEffect
            // 
            this.tskBarEffect.BackColor = System.Drawing.Color.Transparent;
            this.tskBarEffect.BarInnerColor = System.Drawing.Color.LightGray;
            this.tskBarEffect.BarOuterColor = System.Drawing.Color.Silver;
            this.tskBarEffect.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.tskBarEffect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tskBarEffect.ElapsedInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(101)))), ((int)(((byte)(144)))));
            this.tskBarEffect.ElapsedOuterColor = System.Drawing.Color.SkyBlue;
            this.tskBarEffect.LargeChange = 1u;
            this.tskBarEffect.Location = new System.Drawing.Point(347, 29);
            this.tskBarEffect.Name = ProcessPatcher.DecryptString(55858);
            this.tskBarEffect.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tskBarEffect.Size = new System.Drawing.Size(74, 17);
            this.tskBarEffect.SmallChange = 0u;
            this.tskBarEffect.TabIndex = 40;
            this.tskBarEffect.ThumbInnerColor = System.Drawing.Color.LightGray;
            this.tskBarEffect.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.tskBarEffect.ThumbSize = 8;
            this.tskBarEffect.ValueChanged += new System.EventHandler(this.tskBarEffect_ValueChanged);
            // 
            // picBxOpen
            // 
            this.picBxOpen.BackColor = System.Drawing.Color.Transparent;
            this.picBxOpen.Image = DALTEDOR.Properties.Resources.OpenNormal;
            this.picBxOpen.Location = new System.Drawing.Point(16, 23);
            this.picBxOpen.Margin = new System.Windows.Forms.Padding(0);
            this.picBxOpen.Name = ProcessPatcher.DecryptString(55880);
            this.picBxOpen.Size = new System.Drawing.Size(55, 28);
            this.picBxOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxOpen.TabIndex = 41;
            this.picBxOpen.TabStop = false;
            this.picBxOpen.Click += new System.EventHandler(this.picBxOpen_Click);
            // 
            // picBxVolume
            // 
            this.picBxVolume.BackColor = System.Drawing.Color.Transparent;
            this.picBxVolume.Image = DALTEDOR.Properties.Resources.VolumeIcon;
            this.picBxVolume.Location = new System.Drawing.Point(303, 23);
            this.picBxVolume.Margin = new System.Windows.Forms.Padding(0);
            this.picBxVolume.Name = ProcessPatcher.DecryptString(55908);
            this.picBxVolume.Size = new System.Drawing.Size(55, 28);
            this.picBxVolume.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxVolume.TabIndex = 41;
            this.picBxVolume.TabStop = false;
            // 
            // picBxPlayStop
            // 
            this.picBxPlayStop.BackColor = System.Drawing.Color.Transparent;
            this.picBxPlayStop.Enabled = false;
            this.picBxPlayStop.Image = DALTEDOR.Properties.Resources.StopNormal;
            this.picBxPlayStop.Location = new System.Drawing.Point(71, 23);
            this.picBxPlayStop.Margin = new System.Windows.Forms.Padding(0);
            this.picBxPlayStop.Name = ProcessPatcher.DecryptString(55930);
            this.picBxPlayStop.Size = new System.Drawing.Size(55, 28);
            this.picBxPlayStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxPlayStop.TabIndex = 41;
            this.picBxPlayStop.TabStop = false;
            this.picBxPlayStop.Click += new System.EventHandler(this.picBxPlayStop_Click);
            // 
            // picBxNext
            // 
            this.picBxNext.BackColor = System.Drawing.Color.Transparent;
            this.picBxNext.Enabled = false;
            this.picBxNext.Image = DALTEDOR.Properties.Resources.NextNormal;
            this.picBxNext.Location = new System.Drawing.Point(244, 23);
            this.picBxNext.Margin = new System.Windows.Forms.Padding(0);
            this.picBxNext.Name = ProcessPatcher.DecryptString(55958);
            this.picBxNext.Size = new System.Drawing.Size(55, 28);
            this.picBxNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxNext.TabIndex = 41;
            this.picBxNext.TabStop = false;
            this.picBxNext.Click += new System.EventHandler(this.picBxNext_Click);
            // 
            // picBxPrevious
            // 
            this.picBxPrevious.BackColor = System.Drawing.Color.Transparent;
            this.picBxPrevious.Enabled = false;
            this.picBxPrevious.Image = DALTEDOR.Properties.Resources.PreviousNormal;
            this.picBxPrevious.Location = new System.Drawing.Point(126, 23);
            this.picBxPrevious.Margin = new System.Windows.Forms.Padding(0);
            this.picBxPrevious.Name = ProcessPatcher.DecryptString(55986);
            this.picBxPrevious.Size = new System.Drawing.Size(55, 28);
            this.picBxPrevious.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxPrevious.TabIndex = 41;
            this.picBxPrevious.TabStop = false;
            this.picBxPrevious.Click += new System.EventHandler(this.picBxPrevious_Click);
            // 
            // picBxPlayPause
            // 
            this.picBxPlayPause.BackColor = System.Drawing.Color.Transparent;
            this.picBxPlayPause.Enabled = false;
            this.picBxPlayPause.Image = DALTEDOR.Properties.Resources.PlayNormal;
            this.picBxPlayPause.Location = new System.Drawing.Point(182, 22);
            this.picBxPlayPause.Margin = new System.Windows.Forms.Padding(0);
            this.picBxPlayPause.Name = ProcessPatcher.DecryptString(56022);
            this.picBxPlayPause.Size = new System.Drawing.Size(61, 30);
            this.picBxPlayPause.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxPlayPause.TabIndex = 41;
            this.picBxPlayPause.TabStop = false;
            this.picBxPlayPause.Click += new System.EventHandler(this.picBxPlayPause_Click);
            // 
            // pnlPlayList
            // 
            this.pnlPlayList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(178)))));
            this.pnlPlayList.Controls.Add(this.pnlVideoList);
            this.pnlPlayList.Controls.Add(this.pnlAdvertise);
            this.pnlPlayList.Controls.Add(this.pnlListHeader);
            this.pnlPlayList.Location = new System.Drawing.Point(552, 13);
            this.pnlPlayList.Name = ProcessPatcher.DecryptString(56050);
            this.pnlPlayList.Size = new System.Drawing.Size(240, 458);
            this.pnlPlayList.TabIndex = 43;
            // 
            // pnlVideoList
            // 
            this.pnlVideoList.BackColor = System.Drawing.Color.White;
            this.pnlVideoList.Controls.Add(this.dataGridViewVideoList);
            this.pnlVideoList.Location = new System.Drawing.Point(1, 26);
            this.pnlVideoList.Name = ProcessPatcher.DecryptString(56066);
            this.pnlVideoList.Size = new System.Drawing.Size(238, 405);
            this.pnlVideoList.TabIndex = 6;
            // 
            // dataGridViewVideoList
            // 
            this.dataGridViewVideoList.AllowUserToAddRows = false;
            this.dataGridViewVideoList.AllowUserToDeleteRows = false;
            this.dataGridViewVideoList.AllowUserToOrderColumns = true;
            this.dataGridViewVideoList.AllowUserToResizeColumns = false;
            this.dataGridViewVideoList.AllowUserToResizeRows = false;
            this.dataGridViewVideoList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.dataGridViewVideoList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewVideoList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewVideoList.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(ProcessPatcher.DecryptString(56090), 8F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewVideoList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewVideoList.ColumnHeadersHeight = 20;
            this.dataGridViewVideoList.ColumnHeadersVisible = false;
            this.dataGridViewVideoList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colLength});
            this.dataGridViewVideoList.ContextMenuStrip = this.contextMenuMedia;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(253)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font(ProcessPatcher.DecryptString(56106), 8F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(239)))), ((int)(((byte)(252)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewVideoList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewVideoList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewVideoList.EnabledRowPaint = true;
            this.dataGridViewVideoList.EnableHeadersVisualStyles = false;
            this.dataGridViewVideoList.GridColor = System.Drawing.Color.White;
            this.dataGridViewVideoList.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewVideoList.Name = ProcessPatcher.DecryptString(56122);
            this.dataGridViewVideoList.ReadOnly = true;
            this.dataGridViewVideoList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(239)))), ((int)(((byte)(252)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewVideoList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewVideoList.RowTemplate.Height = 20;
            this.dataGridViewVideoList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewVideoList.ShowEditingIcon = false;
            this.dataGridViewVideoList.ShowRowErrors = false;
            this.dataGridViewVideoList.Size = new System.Drawing.Size(238, 405);
            this.dataGridViewVideoList.TabIndex = 1;
            this.dataGridViewVideoList.VirtualMode = true;
            this.dataGridViewVideoList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewVideoList_CellDoubleClick);
            this.dataGridViewVideoList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewVideoList_CellMouseDown);
            this.dataGridViewVideoList.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewVideoList_DragEnter);
            this.dataGridViewVideoList.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewVideoList_CellEnter);
            this.dataGridViewVideoList.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewVideoList_DragDrop);
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = ProcessPatcher.DecryptString(56150);
            this.colName.HeaderText = ProcessPatcher.DecryptString(56172);
            this.colName.Name = ProcessPatcher.DecryptString(56190);
            this.colName.ReadOnly = true;
            // 
            // colLength
            // 
            this.colLength.DataPropertyName = ProcessPatcher.DecryptString(56218);
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colLength.DefaultCellStyle = dataGridViewCellStyle4;
            this.colLength.HeaderText = ProcessPatcher.DecryptString(56236);
            this.colLength.Name = ProcessPatcher.DecryptString(56254);
            this.colLength.ReadOnly = true;
            this.colLength.Width = 53;
            // 
            // contextMenuMedia
            // 
            this.contextMenuMedia.Font = new System.Drawing.Font(ProcessPatcher.DecryptString(56278), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuMedia.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPlay,
            this.tsmAdd,
            this.tsmRemove,
            this.tsmDelete,
            this.tsmRefresh,
            this.tsmOption,
            this.tsmOpenFileLocation});
            this.contextMenuMedia.Name = ProcessPatcher.DecryptString(56294);
            this.contextMenuMedia.Size = new System.Drawing.Size(206, 158);
            this.contextMenuMedia.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuMedia_ItemClicked);
            this.contextMenuMedia.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuMedia_Opening);
            // 
            // tsmPlay
            // 
            this.tsmPlay.AccessibleDescription = ProcessPatcher.DecryptString(56332);
            this.tsmPlay.Name = ProcessPatcher.DecryptString(56344);
            this.tsmPlay.Size = new System.Drawing.Size(205, 22);
            this.tsmPlay.Tag = ProcessPatcher.DecryptString(56390);
            this.tsmPlay.Text = ProcessPatcher.DecryptString(56402);
            // 
            // tsmAdd
            // 
            this.tsmAdd.AccessibleDescription = ProcessPatcher.DecryptString(56414);
            this.tsmAdd.Name = ProcessPatcher.DecryptString(56426);
            this.tsmAdd.Size = new System.Drawing.Size(205, 22);
            this.tsmAdd.Tag = ProcessPatcher.DecryptString(56478);
            this.tsmAdd.Text = ProcessPatcher.DecryptString(56496);
            // 
            // tsmRemove
            // 
            this.tsmRemove.AccessibleDescription = ProcessPatcher.DecryptString(56514);
            this.tsmRemove.Name = ProcessPatcher.DecryptString(56526);
            this.tsmRemove.Size = new System.Drawing.Size(205, 22);
            this.tsmRemove.Tag = ProcessPatcher.DecryptString(56570);
            this.tsmRemove.Text = ProcessPatcher.DecryptString(56580);
            // 
            // tsmDelete
            // 
            this.tsmDelete.AccessibleDescription = ProcessPatcher.DecryptString(56614);
            this.tsmDelete.Name = ProcessPatcher.DecryptString(56626);
            this.tsmDelete.Size = new System.Drawing.Size(205, 22);
            this.tsmDelete.Tag = ProcessPatcher.DecryptString(56676);
            this.tsmDelete.Text = ProcessPatcher.DecryptString(56692);
            // 
            // tsmRefresh
            // 
            this.tsmRefresh.AccessibleDescription = ProcessPatcher.DecryptString(56736);
            this.tsmRefresh.Name = ProcessPatcher.DecryptString(56748);
            this.tsmRefresh.Size = new System.Drawing.Size(205, 22);
            this.tsmRefresh.Tag = ProcessPatcher.DecryptString(56804);
            this.tsmRefresh.Text = ProcessPatcher.DecryptString(56820);
            // 
            // tsmOption
            // 
            this.tsmOption.AccessibleDescription = ProcessPatcher.DecryptString(56864);
            this.tsmOption.Name = ProcessPatcher.DecryptString(56876);
            this.tsmOption.Size = new System.Drawing.Size(205, 22);
            this.tsmOption.Tag = ProcessPatcher.DecryptString(56926);
            this.tsmOption.Text = ProcessPatcher.DecryptString(56944);
            // 
            // tsmOpenFileLocation
            // 
            this.tsmOpenFileLocation.AccessibleDescription = ProcessPatcher.DecryptString(56962);
            this.tsmOpenFileLocation.Name = ProcessPatcher.DecryptString(56974);
            this.tsmOpenFileLocation.Size = new System.Drawing.Size(205, 22);
            this.tsmOpenFileLocation.Tag = ProcessPatcher.DecryptString(57052);
            this.tsmOpenFileLocation.Text = ProcessPatcher.DecryptString(57082);
            // 
            // pnlAdvertise
            // 
            this.pnlAdvertise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.pnlAdvertise.Controls.Add(this.linkLblAdInfo);
            this.pnlAdvertise.Location = new System.Drawing.Point(1, 432);
            this.pnlAdvertise.Name = ProcessPatcher.DecryptString(57130);
            this.pnlAdvertise.Size = new System.Drawing.Size(238, 25);
            this.pnlAdvertise.TabIndex = 5;
            // 
            // linkLblAdInfo
            // 
            this.linkLblAdInfo.AccessibleDescription = "";
            this.linkLblAdInfo.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(119)))), ((int)(((byte)(157)))));
            this.linkLblAdInfo.AutoEllipsis = true;
            this.linkLblAdInfo.BackColor = System.Drawing.Color.Transparent;
            this.linkLblAdInfo.Font = new System.Drawing.Font(ProcessPatcher.DecryptString(57146), 8F);
            this.linkLblAdInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(119)))), ((int)(((byte)(157)))));
            this.linkLblAdInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLblAdInfo.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(119)))), ((int)(((byte)(157)))));
            this.linkLblAdInfo.Location = new System.Drawing.Point(3, 3);
            this.linkLblAdInfo.Name = ProcessPatcher.DecryptString(57162);
            this.linkLblAdInfo.Size = new System.Drawing.Size(232, 19);
            this.linkLblAdInfo.TabIndex = 2;
            this.linkLblAdInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLblAdInfo.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(119)))), ((int)(((byte)(157)))));
            this.linkLblAdInfo.Click += new System.EventHandler(this.linkLblAdInfo_Click);
            // 
            // pnlListHeader
            // 
            this.pnlListHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.pnlListHeader.BackgroundImage = DALTEDOR.Properties.Resources.ListHeaderBackground;
            this.pnlListHeader.Controls.Add(this.picBxRefresh);
            this.pnlListHeader.Controls.Add(this.picBxOption);
            this.pnlListHeader.Controls.Add(this.picBxRemove);
            this.pnlListHeader.Controls.Add(this.picBxDelete);
            this.pnlListHeader.Controls.Add(this.picBxAdd);
            this.pnlListHeader.Controls.Add(this.lblListTitle);
            this.pnlListHeader.Location = new System.Drawing.Point(1, 1);
            this.pnlListHeader.Name = ProcessPatcher.DecryptString(57198);
            this.pnlListHeader.Size = new System.Drawing.Size(238, 25);
            this.pnlListHeader.TabIndex = 5;
            // 
            // picBxRefresh
            // 
            this.picBxRefresh.BackColor = System.Drawing.Color.Transparent;
            this.picBxRefresh.Image = DALTEDOR.Properties.Resources.RefreshNormal;
            this.picBxRefresh.Location = new System.Drawing.Point(124, 6);
            this.picBxRefresh.Name = ProcessPatcher.DecryptString(57214);
            this.picBxRefresh.Size = new System.Drawing.Size(16, 13);
            this.picBxRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxRefresh.TabIndex = 3;
            this.picBxRefresh.TabStop = false;
            this.picBxRefresh.Click += new System.EventHandler(this.picBxRefresh_Click);
            // 
            // picBxOption
            // 
            this.picBxOption.BackColor = System.Drawing.Color.Transparent;
            this.picBxOption.Image = DALTEDOR.Properties.Resources.OptionNormal;
            this.picBxOption.Location = new System.Drawing.Point(212, 6);
            this.picBxOption.Name = ProcessPatcher.DecryptString(57244);
            this.picBxOption.Size = new System.Drawing.Size(16, 13);
            this.picBxOption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxOption.TabIndex = 2;
            this.picBxOption.TabStop = false;
            this.picBxOption.Click += new System.EventHandler(this.picBxOption_Click);
            // 
            // picBxRemove
            // 
            this.picBxRemove.BackColor = System.Drawing.Color.Transparent;
            this.picBxRemove.Image = DALTEDOR.Properties.Resources.RemoveNormal;
            this.picBxRemove.Location = new System.Drawing.Point(168, 6);
            this.picBxRemove.Name = ProcessPatcher.DecryptString(57280);
            this.picBxRemove.Size = new System.Drawing.Size(16, 13);
            this.picBxRemove.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxRemove.TabIndex = 2;
            this.picBxRemove.TabStop = false;
            this.picBxRemove.Click += new System.EventHandler(this.picBxRemove_Click);
            // 
            // picBxDelete
            // 
            this.picBxDelete.BackColor = System.Drawing.Color.Transparent;
            this.picBxDelete.Image = DALTEDOR.Properties.Resources.DeleteNormal;
            this.picBxDelete.Location = new System.Drawing.Point(190, 6);
            this.picBxDelete.Name = ProcessPatcher.DecryptString(57310);
            this.picBxDelete.Size = new System.Drawing.Size(16, 13);
            this.picBxDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxDelete.TabIndex = 2;
            this.picBxDelete.TabStop = false;
            this.picBxDelete.Click += new System.EventHandler(this.picBxDelete_Click);
            // 
            // picBxAdd
            // 
            this.picBxAdd.BackColor = System.Drawing.Color.Transparent;
            this.picBxAdd.Image = DALTEDOR.Properties.Resources.AddNormal;
            this.picBxAdd.Location = new System.Drawing.Point(146, 6);
            this.picBxAdd.Name = ProcessPatcher.DecryptString(57346);
            this.picBxAdd.Size = new System.Drawing.Size(16, 13);
            this.picBxAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBxAdd.TabIndex = 2;
            this.picBxAdd.TabStop = false;
            this.picBxAdd.Click += new System.EventHandler(this.picBxAdd_Click);
            // 
            // lblListTitle
            // 
            this.lblListTitle.AccessibleDescription = ProcessPatcher.DecryptString(57370);
            this.lblListTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblListTitle.Font = new System.Drawing.Font(ProcessPatcher.DecryptString(57382), 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblListTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(119)))), ((int)(((byte)(157)))));
            this.lblListTitle.Location = new System.Drawing.Point(6, 3);
            this.lblListTitle.Name = ProcessPatcher.DecryptString(57396);
            this.lblListTitle.Size = new System.Drawing.Size(112, 19);
            this.lblListTitle.TabIndex = 1;
            this.lblListTitle.Text = ProcessPatcher.DecryptString(57422);
            // 
            // tmrDisplayVideoPlayingProcess
            // 
            this.tmrDisplayVideoPlayingProcess.Interval = 1000;
            this.tmrDisplayVideoPlayingProcess.Tick += new System.EventHandler(this.tmrDisplayVideoPlayingProcess_Tick);
            // 
            // VideoPlayerNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.pnlPlayList);
            this.Controls.Add(this.pnlPlayer);
            this.Font = new System.Drawing.Font(ProcessPatcher.DecryptString(57444), 8F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = ProcessPatcher.DecryptString(57460);
            this.Size = new System.Drawing.Size(799, 479);
            this.pnlPlayer.ResumeLayout(false);
            this.pnlPlayWindow.ResumeLayout(false);
            this.pnlControlBar.ResumeLayout(false);
            this.pnlControlBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBxOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxPlayStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxPrevious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxPlayPause)).EndInit();
            this.pnlPlayList.ResumeLayout(false);
            this.pnlVideoList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVideoList)).EndInit();
            this.contextMenuMedia.ResumeLayout(false);
            this.pnlAdvertise.ResumeLayout(false);
            this.pnlListHeader.ResumeLayout(false);
            this.pnlListHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBxRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxAdd)).EndInit();
            this.ResumeLayout(false);
        }



        /// <summary>
        /// A nested ListViewItem that carries a file's path, display name, extension, length in
        /// seconds and two flags. It has no behaviour beyond an empty constructor.
        /// </summary>
        private class VideoListItem : ListViewItem
        {

            public string FilePath;

            public string DisplayName;

            public string Extension;

            public int DurationSeconds;

            public bool IsPlayed;

            public bool IsSelected;



            public VideoListItem()
            {
            }
        }
    }

}
