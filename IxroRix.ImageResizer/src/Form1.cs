/*
 * Handles the single-picture page of the form. A picture comes in by drag and drop, by the open
 * button or by clicking the preview, and all three paths load it into _EinzelbildImage and store
 * its size and extension. A grid of target widths and heights fills in the missing side from the
 * stored size: on each key release while the aspect lock is checked, and for all rows whenever a
 * new picture is loaded. Saving writes one resized copy per filled row, named after the chosen
 * file plus the size, and stamps a watermark while _isDemo is true. Load shows a splash dialog
 * that can end the process, then reads the license edition to set _isDemo and the title; the
 * license menu item repeats that reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using IxroRix.ImageResizer.Properties;

namespace IxroRix.ImageResizer
{
    public partial class Form1 : Form
    {


        #region Einzelbild
                /// <summary>
                /// Pixel size of the loaded picture, shared by every instance because it is static.
                /// Both ratio calculations divide by it, so before any picture is loaded it is 0x0
                /// and the ratio is NaN; Convert.ToInt32(NaN) then throws, and the surrounding
                /// catch leaves the grid unchanged.
                /// </summary>
                private static Size _EinzelbildSize;
                /// <summary>
                /// Row and column of the grid cell last entered, set by CellEnter; KeyUp reads the
                /// column to decide whether width (0) or height (1) was typed.
                /// </summary>
                private int _EinzelbildCurrentRowIndex, _EinzelbildCurrentCellIndex;
                /// <summary>
                /// The loaded source picture, owned by the form and disposed when replaced; every
                /// resize starts from it, and its RawFormat picks the encoder when saving.
                /// </summary>
                private Image _EinzelbildImage;  
                /// <summary>
                /// Extension of the loaded file with its dot and original letter case, used for the
                /// save filter and for every output file name.
                /// </summary>
                private string _EinzelbildExtension = "";
        #endregion

        /// <summary>
        /// Starts as true and turns false only when the license reports edition code 1, 2 or 3;
        /// while true, every saved size gets the watermark.
        /// </summary>
        private bool _isDemo = true;
        public Form1()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Order matters: the page layout is set first, then the splash dialog decides whether the
        /// program keeps running, and only then is the license edition read to set the title and
        /// demo state.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The second tab is taken out at runtime, so only the single-picture page is
            // reachable.
            tabControl1.TabPages.Remove(tabPage2);

            // The placeholder is scaled to 341x341, the size of the preview box; it is not stored
            // in _EinzelbildImage, so loading the first picture does not dispose it.
            pBeinzelbild.Image = new Bitmap(Resources.pbBackground, new Size(341, 341));

            // Needed so the preview box raises DragEnter and DragDrop; the form's own AllowDrop
            // does not route drops to this child control.
            pBeinzelbild.AllowDrop = true;


            #region "SplashScreen"           
            try
            {
                Bitmap IxroRix_Splash_image = new Bitmap(Resources.SplashScreen);
                string Licensedata = string.Empty;
                Icon _splashScreenIcon = new Icon(Resources.icon, new Size(32, 32));

                License.ControlV3.Forms.SplashScreen splash = new License.ControlV3.Forms.SplashScreen("IxroRix ImageResizer",
                        Assembly.GetExecutingAssembly().GetName().Version.ToString(), IxroRix_Splash_image, _splashScreenIcon,
                        1,
                        1,
                        Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                        24,
                        false, 30, "<LICENSE_KEY>", "http://lic2.vendor.example/lic.php", "<LICENSE_APP_ID>", false);
                // ShowDialog blocks until the splash closes; its _LicenseValid field is read only
                // after that.
                splash.ShowDialog();
                if (splash._LicenseValid == false)
                {
                    // Environment.Exit ends the process at once with exit code 0, so nothing after
                    // this line in Load runs.
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or showing the splash leads to Application.Exit;
                // this call still returns normally and the license reading below runs.
                Application.Exit();
            }
            #endregion //SplashScreen


            try
            {
                // Four entries give indexes 0 to 3, so the edition codes 1 to 3 accepted below
                // always index inside the list.
                List<string> _LicenseNames = new List<string>();
                _LicenseNames.Add("");
                _LicenseNames.Add("");
                _LicenseNames.Add("");
                _LicenseNames.Add("");

                License.Verifier.LicenseObject licObj = null;
                try
                {
                    // The license library reads the stored license for the given project path; a
                    // null result or any exception lands in the demo branches below.
                    licObj = License.Verifier.VerfyLicense.GetLicenseValues(License.ControlV3.Functions.LicenseParameters.getLicense(
                                            License.ControlV3.Functions.LicenseData.IxroRixLicenseProjektPath,
                                            24));

                    if (licObj != null)
                    {
                        int licenseCode = 0;
                        licenseCode = licObj.EditionsCode;
                        // Codes 1, 2 and 3 each clear _isDemo and append their list entry to the
                        // title; any other code, including 0 or a negative one, keeps demo mode.
                        if (licenseCode == 1)
                        {
                            this.Text = "IxroRix ImageResizer " + _LicenseNames[licenseCode];
                            _isDemo = false;
                        }
                        else if (licenseCode == 2)
                        {
                            this.Text = "IxroRix ImageResizer " + _LicenseNames[licenseCode];
                            _isDemo = false;
                        }
                        else if (licenseCode == 3)
                        {
                            this.Text = "IxroRix ImageResizer " + _LicenseNames[licenseCode];
                            _isDemo = false;
                        }
                        else //Demo
                        {
                            this.Text = "IxroRix ImageResizer DEMO";
                            _isDemo = true;
                        }
                    }
                    else
                    {
                        this.Text = "IxroRix ImageResizer Demo";
                        _isDemo = true;
                    }
                }
                catch
                {
                    // Both catch levels fall back to demo, so a failing license read can only
                    // leave the watermark on, never turn it off.
                    this.Text = "IxroRix ImageResizer Demo";
                    _isDemo = true;
                }
            }
            catch
            {
                this.Text = "IxroRix ImageResizer Demo";
                _isDemo = true;
            }

    }

        #region Einzelbild

        /// <summary>
        /// Move is offered for any dragged data; the format check happens only on drop.
        /// </summary>
        private void pBeinzelbild_DragEnter(object sender, DragEventArgs e)
        {
            // Setzten des Cursors
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Only the first path of a multi-file drop is used. Data that is not a file list makes
        /// GetData return null, files[0] then throws, and the catch shows the exception text.
        /// </summary>
        private void pBeinzelbild_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                //Bild aus der Zwischenablage auf die Bildbox ziehen
                String[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                String droppedPathFile = files[0];

                System.IO.FileInfo droppedFile = new System.IO.FileInfo(droppedPathFile);
                // ToLower lets ".PNG" or ".JPG" pass the check below, while _EinzelbildExtension
                // later keeps the original case.
                string fileExtension = droppedFile.Extension.ToLower();

                // Exactly these six extensions are accepted; ".tif" is not among them and goes to
                // the warning.
                if(fileExtension == ".png" || fileExtension == ".gif" || fileExtension == ".jpg" || fileExtension ==".jpeg" || fileExtension ==".tiff" || fileExtension == ".bmp")
                {
                    //Gültiges Bildformat,
                    Image vorherigesBild = _EinzelbildImage;
                    // The new picture is loaded and shown before the old one is disposed, so the
                    // preview never paints a disposed image; if FromFile throws, the old picture
                    // stays loaded and shown.
                    _EinzelbildImage = System.Drawing.Image.FromFile(droppedPathFile);
                    pBeinzelbild.Image = _EinzelbildImage;
                    // The picture shown before is released, so its file is no longer locked
                    if (vorherigesBild != null) { vorherigesBild.Dispose(); }
                    // Resolution is rounded to whole DPI and the full path goes on a second line,
                    // e.g. a 1920x1080 picture at 72 DPI gives "Bildgröße: 1920px x 1080px (72
                    // DPI)".
                    labelEinzelbildDateiInfos.Text ="Bildgröße: "+_EinzelbildImage.Width + "px x "+ _EinzelbildImage.Height + "px ("+ Math.Round(_EinzelbildImage.HorizontalResolution,0).ToString() + " DPI)" + Environment.NewLine + droppedFile.FullName;
                    // Stored for the ratio calculations in KeyUp and
                    // setNewValuesToEinzelbilderGroessen.
                    _EinzelbildSize = _EinzelbildImage.Size;
                    _EinzelbildExtension = droppedFile.Extension;
                    // Saving stays disabled from the designer until the first picture loads
                    // successfully.
                    btnEinzelbildSpeichernUnter.Enabled = true;

                // Rows typed for the previous picture get heights matching the new picture's
                // ratio.
                setNewValuesToEinzelbilderGroessen();
                }
                else
                {
                    MessageBox.Show("Die ausgewählte Datei wird derzeit nicht unterstützt!" + System.Environment.NewLine + System.Environment.NewLine +
                                    "Es werden folgende Dateitypen unterstützt:" + System.Environment.NewLine +
                                    "    - .png" + System.Environment.NewLine +
                                    "    - .jpg" + System.Environment.NewLine +
                                    "    - .jpeg" + System.Environment.NewLine +
                                    "    - .gif" + System.Environment.NewLine + 
                                    "    - .bmp" + System.Environment.NewLine +
                                    "    - .tiff",
                        "Falsches Dateiformat",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                // Covers unreadable or non-image files; FromFile throws before any field changes,
                // so the previous state remains.
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same loading steps as pBeinzelbild_DragDrop and pBeinzelbild_Click; a change to one of
        /// the three needs the same change in the others.
        /// </summary>
        private void btnEinzelbildBildOefnnen_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // The filter lists the same six extensions the check below accepts.
                openFileDialog.Filter = "Bild Dateien|*.png;*.jpg;*.jpeg;*.gif;*.bmp;*.tiff";
                openFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                openFileDialog.Title = "Bild öffnen...";
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    String selectedPathFile = openFileDialog.FileName;

                    System.IO.FileInfo openFile = new System.IO.FileInfo(selectedPathFile);
                    string fileExtension = openFile.Extension.ToLower();

                    if (fileExtension == ".png" || fileExtension == ".gif" || fileExtension == ".jpg" || fileExtension == ".jpeg" || fileExtension == ".tiff" || fileExtension == ".bmp")
                    {
                        //Gültiges Bildformat,
                        Image vorherigesBild = _EinzelbildImage;
                        _EinzelbildImage = System.Drawing.Image.FromFile(selectedPathFile);
                        pBeinzelbild.Image = _EinzelbildImage;
                        if (vorherigesBild != null) { vorherigesBild.Dispose(); }
                        labelEinzelbildDateiInfos.Text = "Bildgröße: " + _EinzelbildImage.Width + "px x " + _EinzelbildImage.Height + "px (" + Math.Round(_EinzelbildImage.HorizontalResolution, 0).ToString() + " DPI)" + Environment.NewLine + openFile.FullName;
                        _EinzelbildSize = _EinzelbildImage.Size;
                        _EinzelbildExtension = openFile.Extension;
                        btnEinzelbildSpeichernUnter.Enabled = true;

                        setNewValuesToEinzelbilderGroessen();
                    }
                    else
                    {
                        MessageBox.Show("Die ausgewählte Datei wird derzeit nicht unterstützt!" + System.Environment.NewLine + System.Environment.NewLine +
                                    "Es werden folgende Dateitypen unterstützt:" + System.Environment.NewLine +
                                    "    - .png" + System.Environment.NewLine +
                                    "    - .jpg" + System.Environment.NewLine +
                                    "    - .jpeg" + System.Environment.NewLine +
                                    "    - .gif" + System.Environment.NewLine +
                                    "    - .bmp" + System.Environment.NewLine +
                                    "    - .tiff",
                        "Falsches Dateiformat",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }


        /// <summary>
        /// Recomputes every row's height from its width and the loaded picture's ratio, whether or
        /// not the aspect lock is checked. Example: 1920x1080 gives a ratio of 0.5625, so a width
        /// of 800 yields 450.
        /// </summary>
        private void setNewValuesToEinzelbilderGroessen()
        {
            try
            {
                // Only called after a picture is loaded, so _EinzelbildSize holds real dimensions
                // here.
                double height_zu_width_prozent = _EinzelbildSize.Height / Convert.ToDouble(_EinzelbildSize.Width);
                foreach (DataGridViewRow row in this.dgvEinzelbilderGroessen.Rows)
                {
                    try
                    {
                        double neue_hoehe = Convert.ToDouble(dgvEinzelbilderGroessen[0, row.Index].EditedFormattedValue.ToString(), System.Globalization.CultureInfo.InvariantCulture) * height_zu_width_prozent;
                        // Convert.ToInt32 rounds to the nearest integer, with halves going to the
                        // even one, so 2.5 becomes 2 and 3.5 becomes 4.
                        dgvEinzelbilderGroessen[1, row.Index].Value = Convert.ToInt32(neue_hoehe).ToString();
                    }
                    catch
                    { }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes one file per grid row that has a width, all into the folder chosen in the dialog;
        /// each row has its own try, so a failing row shows its error and the loop moves on.
        /// </summary>
        private void btnEinzelbildSpeichernUnter_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // Only the loaded picture's own extension is offered, e.g. "Bild Datei|*.jpg".
                saveFileDialog.Filter = "Bild Datei|*" + _EinzelbildExtension;
                saveFileDialog.Title = "Bild(er) speichern";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (DataGridViewRow row in this.dgvEinzelbilderGroessen.Rows)
                    {
                        // Only the width cell is checked here; an empty height makes the resize
                        // below throw and is reported by the row's catch.
                        if (row.Cells[0].Value != null && row.Cells[0].Value.ToString() != string.Empty)
                        {
                            try
                            {
                                // ResizeImage returns a new bitmap, so _EinzelbildImage stays the
                                // unscaled source for every following row.
                                // The bitmap is stretched to exactly the row's width and height.
                                // The aspect ratio holds only as far as the table values match it.
                                // An empty, non-integer or zero value throws here, and the catch
                                // at the end of the row skips that size with the error message.
                                Image img = ResizeImage(_EinzelbildImage, new Size(Convert.ToInt32(row.Cells[0].Value), Convert.ToInt32(row.Cells[1].Value)));

                                //Wasserzeichen für DEMO-Version
                                if (_isDemo)
                                {
                                    // new Bitmap(img) draws the watermark on a copy, and the copy
                                    // replaces img for saving.
                                    img = WatermarkImage(new Bitmap(img), new Bitmap(Resources.watermark));
                                    // In demo mode the preview shows the last watermarked size
                                    // rather than the source picture.
                                    pBeinzelbild.Image = img;
                                }

                                

                                // Output name is "<chosen name without its extension>
                                // (<width>x<height>)<source extension>" in the chosen folder, e.g.
                                // choosing "urlaub.png" for an 800x450 row of a .jpg source gives
                                // "urlaub (800x450).jpg".
                                if (!System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(saveFileDialog.FileName), System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName) + " (" + row.Cells[0].Value.ToString() + "x" + row.Cells[1].Value.ToString() + ")" + this._EinzelbildExtension)))
                                {
                                    try
                                    {
                                        // The resized bitmap is a new in-memory bitmap, so it is
                                        // saved in the source picture's format.
                                        img.Save(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(saveFileDialog.FileName), System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName) + " (" + row.Cells[0].Value.ToString() + "x" + row.Cells[1].Value.ToString() + ")" + this._EinzelbildExtension), _EinzelbildImage.RawFormat);
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message.ToString());
                                    }
                                }
                                else
                                {
                                    //Wenn die Datei bereits vorhanden ist, wird eine Ziffer in den Klammern hochgezählt
                                    try
                                    {
                                        bool savingIsDone = false;
                                        // Base name without extension; the loop below appends a
                                        // counter in parentheses and then the extension.
                                        string savePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(saveFileDialog.FileName), System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName) + " (" + row.Cells[0].Value.ToString() + "x" + row.Cells[1].Value.ToString() + ")");
                                       
                                       // Tries counters 1 through 98, e.g. "urlaub
                                       // (800x450)(1).jpg", then "(2)", and saves under the first
                                       // name not taken.
                                       for (int i = 1; i < 99; i++)
                                        {
                                            string new_path = savePath + "(" + i.ToString() + ")" + this._EinzelbildExtension;
                                            // Überprüfe, ob die Datei existiert
                                            if (!System.IO.File.Exists(new_path))
                                            {
                                                img.Save(new_path, _EinzelbildImage.RawFormat);
                                                savingIsDone = true;
                                                break;
                                            }
                                        }
                                       // All 98 numbered names and the plain name already exist,
                                       // so this size is not written.
                                       if(savingIsDone == false)
                                        {
                                            MessageBox.Show("Leider konnte die Datei " + System.IO.Path.Combine(System.IO.Path.GetDirectoryName(saveFileDialog.FileName), System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName) + " (" + row.Cells[0].Value.ToString() + "x" + row.Cells[1].Value.ToString() + ")" + this._EinzelbildExtension) + " nicht gespeichert werden, da diese bereits vorhanden ist.", "Bild konnte nicht gespeichert werden", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message.ToString());
                                    }
                                }

                                // A resized size that is not the preview is no longer needed
                                if (img != pBeinzelbild.Image) { img.Dispose(); }
                            }
                            catch (Exception ex)
                            {
                                // Catches conversion and resize errors for this row only, so the
                                // remaining rows are still processed.
                                MessageBox.Show(ex.Message.ToString());
                            }
                        }
                    }

                }
            }
            catch
            {

            }
        }




        /// <param name="imgToResize">Die zu skalierende Bilddatei</param>
        /// <param name="size">Die zu erstellende Bildgröße</param>
        static Image ResizeImage(Image imgToResize, Size size)
        {
            // The Bitmap(Image, Size) constructor stretches the source to exactly this size
            // without keeping its ratio; a zero or negative side throws ArgumentException.
            return new Bitmap(imgToResize, size);
        }



        /// <summary>
        /// Erstellt eine Wasserzeichenmarkierung über eine Bilddatei
        /// </summary>
        public static Bitmap WatermarkImage(Bitmap image, Bitmap watermark)
        {
            // Draws onto the given bitmap in place and returns the same instance; the caller
            // passes a copy, so the resized image it came from is unchanged.
            using (Graphics imageGraphics = Graphics.FromImage(image))
            {
                // Gives the watermark the same DPI as the target's graphics.
                watermark.SetResolution(imageGraphics.DpiX, imageGraphics.DpiY);
                // we can now draw (in this case centered) our watermark
                if (image.Height / Convert.ToDouble(image.Width) >= 1)
                {
                    // Portrait or square: the watermark becomes a square of side Width -
                    // Width/100, at x = Width/100 and centered vertically. Example 600x800: x = 6,
                    // y = 100, side 594.
                    int watermarkYPosition = (image.Height - image.Width) / 2;
                    imageGraphics.DrawImage(watermark, image.Width/100, watermarkYPosition, image.Width - (image.Width/100), image.Width - (image.Width / 100));
                }
                else
                {
                    // Landscape: the square's side is Height - Height/100, at y = Height/100 and
                    // centered horizontally. Example 800x600: x = 100, y = 6, side 594.
                    int watermarkXPosition = (image.Width - image.Height) / 2;
                    imageGraphics.DrawImage(watermark, watermarkXPosition, image.Height / 100, image.Height - (image.Height/100), image.Height - (image.Height / 100));
                }
            }
            return image;
        }


        #endregion







        #region "Einzelbild - Event-Handling"

        private void cbxEinzelbildProportionenBeibehalten_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void dgvEinzelbilderGroessen_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Records which cell KeyUp should read; CurrentRow or CurrentCell can be null during grid
        /// changes, and the catch keeps the previous indexes then.
        /// </summary>
        private void dgvEinzelbilderGroessen_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                _EinzelbildCurrentRowIndex = dgvEinzelbilderGroessen.CurrentRow.Index;
                _EinzelbildCurrentCellIndex = dgvEinzelbilderGroessen.CurrentCell.ColumnIndex;
            }
            catch
            {

            }
        }

        /// <summary>
        /// The grid reuses one editing TextBox across cells, so each handler is removed before it
        /// is added again, keeping exactly one subscription per event.
        /// </summary>
        private void dgvEinzelbilderGroessen_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress -= new KeyPressEventHandler(dgvEinzelbilderGroessen_KeyPress);
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(dgvEinzelbilderGroessen_KeyPress);
                }

                e.Control.KeyUp -= new KeyEventHandler(dgvEinzelbilderGroessen_KeyUp);
                if (tb != null)
                {
                    tb.KeyUp += new KeyEventHandler(dgvEinzelbilderGroessen_KeyUp);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Filters keys in the editing TextBox: control keys such as Backspace, digits and a single
        /// '.' get through, anything else is dropped by setting Handled.
        /// </summary>
        private void dgvEinzelbilderGroessen_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only allow control characters, digits and the first decimal point
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }

                // Only allow one decimal point
                if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs after each key release in a size cell; with the aspect lock on, it rewrites the
        /// other cell of the same row from the typed value and the stored picture size.
        /// </summary>
        private void dgvEinzelbilderGroessen_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (this.cbxEinzelbildProportionenBeibehalten.Checked)
                {
                    if(_EinzelbildCurrentCellIndex == 0 )
                    {
                        // Example: a 1920x1080 picture gives 0.5625, so typing width 800 sets
                        // height 450.
                        double height_zu_width_prozent = _EinzelbildSize.Height / Convert.ToDouble(_EinzelbildSize.Width);
                        string width_row_value = dgvEinzelbilderGroessen[_EinzelbildCurrentCellIndex, _EinzelbildCurrentRowIndex].EditedFormattedValue.ToString();
                        // The texts "" and "0" clear the height instead of computing it.
                        if (width_row_value == "0" || width_row_value == "")
                        {
                            dgvEinzelbilderGroessen[1, _EinzelbildCurrentRowIndex].Value = "";
                        }
                        else
                        {
                            // The key filter allows a decimal point, so the value is read with it in any culture
                            double neue_hoehe = Convert.ToDouble(width_row_value, System.Globalization.CultureInfo.InvariantCulture) * height_zu_width_prozent;
                            // Convert.ToInt32 rounds to the nearest integer, halves to even.
                            dgvEinzelbilderGroessen[1, _EinzelbildCurrentRowIndex].Value = Convert.ToInt32(neue_hoehe).ToString();
                        }
                    }
                    else
                    {
                        //Aus gegebner Höhe die Breite berechnen
                        double width_zu_height_prozent = _EinzelbildSize.Width / Convert.ToDouble(_EinzelbildSize.Height);
                        string height_row_value = dgvEinzelbilderGroessen[_EinzelbildCurrentCellIndex, _EinzelbildCurrentRowIndex].EditedFormattedValue.ToString();
                        if (height_row_value == "0" || height_row_value == "")
                        {
                            dgvEinzelbilderGroessen[0, _EinzelbildCurrentRowIndex].Value = "";
                        }
                        else
                        {
                            double neue_width = Convert.ToDouble(height_row_value, System.Globalization.CultureInfo.InvariantCulture) * width_zu_height_prozent;
                            dgvEinzelbilderGroessen[0, _EinzelbildCurrentRowIndex].Value = Convert.ToInt32(neue_width).ToString();
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Closing the main form ends the message loop.
        /// </summary>
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void überToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string _productVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            IxroRix.Credentials.Forms.aboutForm _aboutForm = new Credentials.Forms.aboutForm("IxroRix",
                                                            "IxroRix ImageResizer",
                                                            "2018",
                                                            "www.vendor.example", 
                                                            "info@vendor.example", Resources.SplashScreen, 
                                                            Resources.icon,
                                                            "Über IxroRix ImageResizer",
                                                            _productVersion);
            // Shown modally, then closed and disposed once the user dismisses it.
            _aboutForm.ShowDialog();
            _aboutForm.Close();
            _aboutForm.Dispose();
        }

        private void lizenzNutzungsbedingungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IxroRix.Credentials.Functions.zeigeLizenzUndNutzungsbedingungen.ZeigeLizenzUndNutzungsbedingungen("IxroRix ImageResizer", "Lizenz- und Nutzungsbedingungen IxroRix.pdf",false);
        }

        private void releaseNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally, then closed and disposed after it returns.
            IxroRix.Credentials.Forms.releaseNotesForm _releaseNotesForm = new Credentials.Forms.releaseNotesForm("IxroRix ImageResizer",Resources.icon,"",true,"ReleaseNotes");
            _releaseNotesForm.ShowDialog();
            _releaseNotesForm.Close();
            _releaseNotesForm.Dispose();
        }

        /// <summary>
        /// Runs the activation flow, then, in the finally block whether activation succeeded or
        /// failed, reads the stored license again with the same edition mapping as Form1_Load, so
        /// later saves follow the new demo state.
        /// </summary>
        private void vollversionAktivierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Bitmap IxroRix_Splash_image = new Bitmap(Resources.SplashScreen);
                Icon _splashScreenIcon = new Icon(Resources.icon, new Size(32, 32));
                // Any exception from activation is swallowed; the finally block still rereads the
                // license.
                IxroRix.Credentials.Functions.aktiviereVollversion.AktiviereVollversion("IxroRix ImageResizer", Assembly.GetExecutingAssembly().GetName().Version.ToString(), IxroRix_Splash_image, _splashScreenIcon, 1, 1, Assembly.GetExecutingAssembly().GetName().Version.ToString(), 24, false, 30, "<LICENSE_KEY>", "http://lic2.vendor.example/lic.php", "<LICENSE_APP_ID>", false);

            }
            catch
            {

            }
            finally
            {
                //Text-Versionscheck
                try
                {
                    // Four entries again cover edition codes 1 to 3 as indexes.
                    List<string> _LicenseNames = new List<string>();
                    _LicenseNames.Add("");
                    _LicenseNames.Add("");
                    _LicenseNames.Add("");
                    _LicenseNames.Add("");

                    License.Verifier.LicenseObject licObj = null;
                    try
                    {
                        licObj = License.Verifier.VerfyLicense.GetLicenseValues(License.ControlV3.Functions.LicenseParameters.getLicense(License.ControlV3.Functions.LicenseData.IxroRixLicenseProjektPath,
                        24));

                        if (licObj != null)
                        {
                            int licenseCode = 0;
                            licenseCode = licObj.EditionsCode;
                            // Codes 1 to 3 leave demo mode; any other code, a null result or an
                            // exception switches back to demo and the watermark.
                            if (licenseCode == 1)
                            {
                                //Text-Version
                                _isDemo = false;
                                this.Text = "IxroRix ImageResizer "+ _LicenseNames[licenseCode];
                            }
                            else if (licenseCode == 2)
                            {
                                //Text-Version
                                _isDemo = false;
                                this.Text = "IxroRix ImageResizer " + _LicenseNames[licenseCode];
                            }
                            else if (licenseCode == 3)
                            {
                                //Text-Version
                                _isDemo = false;
                                this.Text = "IxroRix ImageResizer " + _LicenseNames[licenseCode];
                            }
                            else //Demo
                            {
                                _isDemo = true;
                                this.Text = "IxroRix ImageResizer Demo";
                            }
                        }
                        else
                        {
                            _isDemo = true;
                            this.Text = "IxroRix ImageResizer Demo";
                        }
                    }
                    catch
                    {
                        _isDemo = true;
                        this.Text = "IxroRix ImageResizer Demo";
                    }
                }
                catch
                {
                    _isDemo = true;
                    this.Text = "IxroRix ImageResizer Demo";
                }

        }
            
        }

        /// <summary>
        /// Clicking the preview opens the same dialog and loading steps as the open button.
        /// </summary>
        private void pBeinzelbild_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Bild Dateien|*.png;*.jpg;*.jpeg;*.gif;*.bmp;*.tiff";
                openFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                openFileDialog.Title = "Bild öffnen...";
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    String selectedPathFile = openFileDialog.FileName;

                    System.IO.FileInfo openFile = new System.IO.FileInfo(selectedPathFile);
                    string fileExtension = openFile.Extension.ToLower();

                    if (fileExtension == ".png" || fileExtension == ".gif" || fileExtension == ".jpg" || fileExtension == ".jpeg" || fileExtension == ".tiff" || fileExtension == ".bmp")
                    {
                        //Gültiges Bildformat,
                        Image vorherigesBild = _EinzelbildImage;
                        // As in the other load paths, the old picture is disposed only after the
                        // new one is shown, and a failed FromFile leaves the old picture in place.
                        _EinzelbildImage = System.Drawing.Image.FromFile(selectedPathFile);
                        pBeinzelbild.Image = _EinzelbildImage;
                        if (vorherigesBild != null) { vorherigesBild.Dispose(); }
                        labelEinzelbildDateiInfos.Text = "Bildgröße: " + _EinzelbildImage.Width + "px x " + _EinzelbildImage.Height + "px (" + Math.Round(_EinzelbildImage.HorizontalResolution, 0).ToString() + " DPI)" + Environment.NewLine + openFile.FullName;
                        _EinzelbildSize = _EinzelbildImage.Size;
                        _EinzelbildExtension = openFile.Extension;
                        btnEinzelbildSpeichernUnter.Enabled = true;

                        // Existing grid widths get new heights for this picture's ratio.
                        setNewValuesToEinzelbilderGroessen();
                    }
                    else
                    {
                        MessageBox.Show("Die ausgewählte Datei wird derzeit nicht unterstützt!" + System.Environment.NewLine + System.Environment.NewLine +
                                    "Es werden folgende Dateitypen unterstützt:" + System.Environment.NewLine +
                                    "    - .png" + System.Environment.NewLine +
                                    "    - .jpg" + System.Environment.NewLine +
                                    "    - .jpeg" + System.Environment.NewLine +
                                    "    - .gif" + System.Environment.NewLine +
                                    "    - .bmp" + System.Environment.NewLine +
                                    "    - .tiff",
                        "Falsches Dateiformat",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        #endregion




    }
}
