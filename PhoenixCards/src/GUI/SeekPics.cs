/*
 * Loads one patient's photo thumbnails from the database and shows them in the main form's
 * thumbnail list view. Process runs the query, decodes each thumb blob into a bitmap, and adds it
 * to the list view's LargeImageList. It then runs RefreshGui on the form's thread through Invoke.
 * RefreshGui reads the same DataSet to add one item per photo labelled with its id, then hides the
 * wait label and shows the picture panel. Frame and Patient must be set before Process is called;
 * with no patient, Process returns without doing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

using Utils.DataBase;
using Utils.Logs;

using PhoenixDLL.Class.Managers;
using PhoenixDLL.Class;

namespace PhoenixCards.GUI
{
    internal class SeekPics
    {
        private PatientManager vPatient;
        private DataSet vDSPics = new DataSet();
        private fr_Main vFrame;
        /// <summary>
        /// The connection is built from the shared Options path when each SeekPics instance is
        /// created.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(PhoenixDLL.Class.Options.Instance.Path);

        private ImageList vImageList = new ImageList();

        private delegate void UpdateGuiHandler();
        /// <summary>
        /// Passed to Control.Invoke so RefreshGui runs on the thread that owns vFrame.
        /// </summary>
        private UpdateGuiHandler UpdateGui;

        //########################################################################

        /// <summary>
        /// Fenêtre principale
        /// </summary>
        public fr_Main Frame
        {
            get { return vFrame; }
            set { vFrame = value; }
        }
        
        /// <summary>
        /// Code du patient 
        /// </summary>
        public PatientManager Patient
        {
            get { return vPatient; }
            set { vPatient = value; }
        }

        public SeekPics()
        {
            
        }

        /// <summary>
        /// Main function called when pics seeking is needed
        /// </summary>
        public void Process()
        {
            try
            {
                // Selection of the pics from database
                if (vPatient == null)
                    return;

                vDSPics = new DataSet();

                // The query returns id_photo and thumb columns, both read by name below.
                SqlManager.SqlQuery = @"SELECT id_photo, thumb FROM photo WHERE id_patient = " + vPatient.IDPatient + ";";

                SqlManager.ExecuteSql(ref vDSPics);

                // Put all thumbnails into a ImageList
                vImageList = new ImageList();
                vImageList.ImageSize = new Size(100, 100);
                vImageList.ColorDepth = ColorDepth.Depth24Bit;

                foreach (DataRow thumb in vDSPics.Tables[0].Rows)
                {
                    // Each thumb value holds image bytes; FromStream decodes them with embedded
                    // color management on and image data validation off.
                    MemoryStream thumbImage = new MemoryStream((byte[])thumb["thumb"]);
                    Bitmap bitmap = (Bitmap)Image.FromStream(thumbImage, true, false);
                    
                    // Added in row order, so image index i belongs to row i, which RefreshGui
                    // relies on when setting ImageIndex.
                    vFrame.lv_Thumb.LargeImageList.Images.Add(bitmap);
                }


                // load methode to refresh GUI
                UpdateGui = new UpdateGuiHandler(RefreshGui);
                // Invoke blocks until RefreshGui returns, so the DataSet is still filled while
                // RefreshGui reads it and is disposed afterward in the finally.
                vFrame.Invoke(UpdateGui);
            }
            catch (System.Exception exception)
            {
                // Errors here are only logged, and the wait label keeps its current text.
                Log.Instance.Write(exception, this, LogType.EXCEPTION);
            }
            finally
            {
                vDSPics.Dispose();
            }
        }

        /// <summary>
        /// Refresh GUI after pics loading
        /// </summary> 
        private void RefreshGui()
        {
            try
            {
                for (int i = 0; i < vDSPics.Tables[0].Rows.Count; ++i)
                {
                    // id_photo is unboxed to int, so the column must come back as Int32; Items[i]
                    // matches row i only if the list view was empty beforehand.
                    vFrame.lv_Thumb.Items.Add(((int)vDSPics.Tables[0].Rows[i]["id_photo"]).ToString());
                    vFrame.lv_Thumb.Items[i].ImageIndex = i;
                }

                vFrame.lbl_WaitMessage.Dock = DockStyle.None;
                // Undocked and moved far off-screen to hide it, so the picture panel can fill the
                // area.
                vFrame.lbl_WaitMessage.Location = new Point(9999, 9999);

                vFrame.tlp_GeneralPics.Dock = DockStyle.Fill;
                vFrame.tlp_GeneralPics.Location = new Point(0, 0);

                vFrame.lbl_WaitMessage.Text = "Pictures found!";
            }
            catch (Exception exception)
            {
                Log.Instance.Write(exception, this, LogType.EXCEPTION);
                vFrame.lbl_WaitMessage.Text = "Impossible d'afficher les photos!";
            }
        }

    }
}
