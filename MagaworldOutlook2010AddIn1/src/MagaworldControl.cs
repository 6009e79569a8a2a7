/*
 * A task-pane form that records a supplier invoice from an email. Init fills the fields from the
 * sender, subject, date and attachments and loads the series list. Each change to the email box
 * looks up the supplier, filling the name label and codOwner. The OK button validates the input,
 * then saveFattSupplier saves the chosen attachment to disk. In one SQL transaction on the shared
 * BusinessManager connection, it then writes the invoice header, increments the series counter and
 * adds a single total line. The connection is opened and closed around each of these steps rather
 * than held open.
 */
namespace MagaworldOutlook2010AddIn1
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using BusinessMagazzino;
    using SharedMagazzino;
    using DALMagazzino;
    using System.Data.SqlClient;
    using Microsoft.Office.Interop.Outlook;
    using Balloon.NET;
    
    public class MagaworldControl : UserControl
    {
        protected System.Windows.Forms.GroupBox gbInfo;
        protected System.Windows.Forms.TextBox txtNumero;
        protected System.Windows.Forms.Label lblNumero;
        protected System.Windows.Forms.ComboBox cboSerie;
        protected System.Windows.Forms.Label lblSerie;
        protected System.Windows.Forms.DateTimePicker dtpDataMovimento;
        protected System.Windows.Forms.Label lblData;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.Label lblFattInt;
        /// <summary>
        /// Set only by saveFattSupplier and read by UpdateRowSourceTbNmrDoc, so the counter update
        /// joins the invoice's transaction.
        /// </summary>
        protected SqlTransaction transaction = null;
        /// <summary>
        /// Its year filters the series list, picks the counter row and becomes the invoice year;
        /// saveFattSupplier replaces it with the picker value when the picker is visible.
        /// </summary>
        private DateTime fattDate;
        /// <summary>
        /// Guid.Empty means nothing saved yet; once generated the id is kept, so a second save from
        /// the same control passes the same id again.
        /// </summary>
        private Guid id_FattSupplier = Guid.Empty;
        /// <summary>
        /// Filled by txtEmail_TextChanged and used both in the saved file name and in the invoice;
        /// it stays empty until an email matches a supplier.
        /// </summary>
        private string codOwner = "";
        protected System.Windows.Forms.TextBox txtEmail;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label2;
        private Attachments attachments = null;
        private System.Windows.Forms.ComboBox cboAllegato;
        private System.Windows.Forms.TextBox txtSinglePrice;
        protected System.Windows.Forms.Label label6;
        /// <summary>
        /// Base folder that the configured attachments folder is combined with when saving the
        /// file.
        /// </summary>
        private string pathAppMagaworld;

        private System.ComponentModel.IContainer components = null;
        
        public MagaworldControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the OK button is used, since it supplies fattDate, the series list and
        /// the attachment list that saveFattSupplier relies on.
        /// </summary>
        public void Init(string pathAppMagaworld, string senderEmail, string subjectEmail, DateTime date, Attachments attachments)
        {
            // Setting the text fires txtEmail_TextChanged, so the supplier lookup happens here
            // too.
            this.txtEmail.Text = senderEmail;
            // Only the digit run picked from the subject is kept, and the user can still edit it
            // before saving.
            this.txtNumero.Text = GetNumero(subjectEmail);

            this.fattDate = date;
            
            this.attachments = attachments;
            this.pathAppMagaworld = pathAppMagaworld;

            this.dtpDataMovimento.Value = this.fattDate;

            // The shared connection is opened only if closed and is closed again right after
            // loading the series.
            SqlConnection conn = SingleTonInstance.BusinessManager.Connection;
            if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

            try
            {
                this.SetCboSerie();
            }
            finally
            {
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }

            if (this.cboSerie.DataSource != null && this.cboSerie.Items.Count > 0)
            {
                // SetCboSerie leaves nothing selected, so the first series, if the year has one,
                // is picked here.
                this.cboSerie.SelectedIndex = 0;
            }

            // Only file names are listed; saveFattSupplier later matches the chosen name back to
            // the Attachment object.
            foreach (Attachment attachment in attachments)
            {
                this.cboAllegato.Items.Add(attachment.FileName);
            }

            if (this.cboAllegato.Items.Count > 0)
            {
                this.cboAllegato.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Digits are collected and other characters skipped, but whitespace ends the scan once a
        /// digit has been seen. For example, "Fattura n. 123/A del 5" yields "123": "/" and "A" are
        /// skipped and the space after them stops the loop. An empty string or one with no digits
        /// returns "".
        /// </summary>
        private string GetNumero(string s)
        {
            string number = "";
            int i = 0;
            for (; i < s.ToCharArray().Length; i++)
            {
                if (Char.IsNumber(s.ToCharArray()[i]))
                {
                    number += s.ToCharArray()[i].ToString();
                }
                else if (Char.IsWhiteSpace(s.ToCharArray()[i]))
                {
                    if (number != "")
                        break;
                }
            }

            return number;
        }

        protected void SetCboSerie()
        {
            // Lists the distinct series of fattDate's year that are not cancelled and have the
            // flag column set to 1, sorted by series name.
            this.cboSerie.DataSource = new DataView(SingleTonInstance.BusinessManager.NmrDoc.GetEntrys(null, "Annullato=0 AND cNmrDocAnno='" + this.fattDate.Year.ToString() + "' AND " + this.GetFieldNameProgressivoSerie() + "=1 GROUP BY cNmrDocSerie,cNmrDocAnno","cNmrDocSerie,cNmrDocAnno"), "", "cNmrDocSerie", DataViewRowState.CurrentRows);
            this.cboSerie.DisplayMember = "cNmrDocSerie";
            this.cboSerie.ValueMember = "cNmrDocSerie";
            this.cboSerie.SelectedIndex = -1;
        }
              
        protected string GetFieldNameProgressivoSerie()
        {
            // The same column name is written literally in UpdateRowSourceTbNmrDoc's query, so
            // both must change together.
            return "lNmrDocFFo";
        }

        private void MagaworldControl_Load(object sender, System.EventArgs e)
        {
            if (this.DesignMode == true)
                return;
        }

        protected void UpdateRowSourceTbNmrDoc()
        {
            // Increments the counter of the selected series and year inside this.transaction, so a
            // rollback undoes it along with the invoice. Single quotes in the series value are
            // doubled before it is placed in the SQL text.
            SqlHelper.ExecuteNonQuery(this.transaction, CommandType.Text, "UPDATE TbNmrDoc SET nNmrDocPKeyword=nNmrDocPKeyword+1 WHERE cNmrDocAnno='" + this.fattDate.Year.ToString() + "' AND cNmrDocSerie='" + this.cboSerie.SelectedValue.ToString().Replace("'", "''") + "' AND lNmrDocFFo=1");
        }

        /// <summary>
        /// Two phases. The attachment is written to disk before the transaction begins, so a later
        /// rollback leaves the saved file in place. The connection is closed when the first phase
        /// fails, and in the finally block of the second either way.
        /// </summary>
        protected void saveFattSupplier()
        {
            ManageDataEntry manageDataEntry = null;
            string serie = "";
            string path = "";

            SqlConnection conn = null;
            try
            {
                conn = SingleTonInstance.BusinessManager.Connection;
                if (conn.State == ConnectionState.Closed)
				{
					conn.Open();
				}
                // With no series selected, serie stays "" and is stored that way.
                if (this.cboSerie.SelectedValue != null)
                {
                    serie = this.cboSerie.SelectedValue.ToString();
                }

                ManageDataEntry config = SingleTonInstance.BusinessManager.Configuration.GetEntry(false, 0);
                string fattFolder = config.DataEntryDataRow["AttachmentsFolder"].ToString();

                // With no attachment selected, path stays "" and the invoice is saved with an
                // empty path.
                if (this.cboAllegato.SelectedIndex > -1 && this.cboAllegato.SelectedItem != null)
                {
                    string allegatoName = this.cboAllegato.SelectedItem.ToString();
                    foreach (Attachment allegato in attachments)
                    {
                        if (allegato.FileName == allegatoName)
                        {
                            // For example, codOwner "F01", number "123" and file "doc.pdf" give
                            // "FornF01Num123Alldoc.pdf" inside fattFolder.
                            string filename = Path.Combine(fattFolder, "Forn"+codOwner+"Num"+txtNumero.Text+"All"+allegato.FileName);

                            // Path.Combine returns the second argument unchanged when it is
                            // rooted, so an absolute AttachmentsFolder ignores pathAppMagaworld.
                            path = Path.Combine(pathAppMagaworld, filename);
                            // A file name that moves the result outside the attachments folder,
                            // for example with "..", aborts before anything is written.
                            if (!IsInsideFolder(Path.Combine(pathAppMagaworld, fattFolder), path))
                            {
                                throw new System.InvalidOperationException("Nome allegato non valido: " + allegato.FileName);
                            }
                            allegato.SaveAsFile(path);
                            // Only the first attachment with the chosen name is saved.
                            break;
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message + "  ---   " + exc.StackTrace);
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                throw exc;
            }

            // The transaction is opened on the same shared connection that the first phase opened.
            this.transaction = SingleTonInstance.BusinessManager.Connection.BeginTransaction();
            try
            {

                if (this.id_FattSupplier == Guid.Empty)
                    this.id_FattSupplier = Guid.NewGuid();

                if (this.dtpDataMovimento.Visible == true)
                    this.fattDate = this.dtpDataMovimento.Value;

                manageDataEntry = SingleTonInstance.BusinessManager.FattSuppliers.GetEntry(this.transaction, this.id_FattSupplier);
                // Convert.ToInt32 and Convert.ToDecimal throw on non-numeric text; the catch below
                // then rolls back everything written so far.
                SingleTonInstance.BusinessManager.FattSuppliers.InsertUpdate(manageDataEntry, this.id_FattSupplier, this.fattDate, this.codOwner, this.fattDate.Year.ToString(), serie, Convert.ToInt32(this.txtNumero.Text), "", 0, 0, 1, 0, Convert.ToDecimal(txtSinglePrice.Text), 0, Guid.Empty, "", path, "", "F");
                manageDataEntry.save();
                manageDataEntry.UnlockRecord();

                // Runs after the header is saved and in the same transaction, so both persist or
                // neither does.
                this.UpdateRowSourceTbNmrDoc();

                DataTable articleTable = SingleTonInstance.BusinessManager.Articles.GetEntrys(this.transaction, "Totale_Fattura_Acquisto=1");
                // At least one article flagged Totale_Fattura_Acquisto must exist; with none,
                // Rows[0] throws and the whole save rolls back.
                Guid idArticle = (Guid)articleTable.Rows[0]["Id_Art"];
                // The invoice is given a single detail line, number 1, whose price equals the
                // entered total.
                manageDataEntry = SingleTonInstance.BusinessManager.FatSuppliersDetails.GetEntry(this.transaction, this.id_FattSupplier, 1);
                SingleTonInstance.BusinessManager.FatSuppliersDetails.InsertUpdate(manageDataEntry, 1, this.id_FattSupplier, idArticle, 1, "", "", 0, Convert.ToDecimal(txtSinglePrice.Text), 0, "Totale Fattura", "Totale Fattura", "A", false);
                manageDataEntry.save();
                manageDataEntry.UnlockRecord();

                transaction.Commit();
                MessageBox.Show("Inserimento fattura completato");
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message + "  ---   " + exc.StackTrace);
                transaction.Rollback();
                throw exc;
            }
            finally
            {  
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // The root gets exactly one trailing separator, so a sibling such as "Fatt2" does not
            // pass as inside "Fatt". An empty folder means the current directory.
            string root = Path.GetFullPath(folder.Length == 0 ? "." : folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Both sides are full paths, and the comparison ignores case.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        protected void ShowBalloon(Control control, string content)
        {
            BalloonHelp bh = new BalloonHelp();
            bh.Caption = "Attenzione";
            bh.Content = content;
            bh.ShowCloseButton = false;
            bh.Icon = SystemIcons.Warning;
            // The parent is shown, and the tab pages up to two levels above are selected, so the
            // control is visible when the balloon points at it.
            control.Parent.Show();

            if (control.Parent is TabPage)
                ((TabControl)(control.Parent.Parent)).SelectedTab = (TabPage)control.Parent;

            if (control.Parent.Parent is TabPage)
                ((TabControl)(control.Parent.Parent.Parent)).SelectedTab = (TabPage)control.Parent.Parent;

            bh.ShowBalloon(control);
            control.Focus();
        }

        protected bool OnFinalValidate()
        {
            int count;
            // The fields are checked in this order, and only the first blank one gets a balloon.
            Control[] ctrls = new Control[] {this.txtEmail, this.txtNumero };
            for( count = 0; count < ctrls.Length; count++ )
            {
                if( ctrls[count].Text.Trim() == string.Empty )
                {
                    ShowBalloon(ctrls[count],"Il valore non può essere vuoto.");
                    return false;
                }
            }
            // The label is filled only by a successful email lookup, so an empty label means no
            // supplier matched.
            if (this.lblFattInt.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Fornitore non trovato in anagrafica del gestionale");
                return false;
            }

            return true;
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (this.OnFinalValidate() == true)
            {
                this.saveFattSupplier();
            }
        }

        private void txtEmail_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every text change and takes the first matching supplier; when nothing
            // matches, the previous label and codOwner are left unchanged.
            DataTable supplier = SingleTonInstance.BusinessManager.Suppliers.GetEntrys("Annullato=0 AND Email='"+this.txtEmail.Text.Replace("'", "''")+"'");
            if (supplier.Rows.Count > 0)
            {
                this.lblFattInt.Text = supplier.Rows[0]["RagSoc"].ToString();
                this.codOwner = supplier.Rows[0]["CodForn"].ToString();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are disposed only on an explicit Dispose call, not when
            // disposing is false.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
       
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.txtSinglePrice = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboAllegato = new System.Windows.Forms.ComboBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFattInt = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.lblNumero = new System.Windows.Forms.Label();
            this.cboSerie = new System.Windows.Forms.ComboBox();
            this.lblSerie = new System.Windows.Forms.Label();
            this.dtpDataMovimento = new System.Windows.Forms.DateTimePicker();
            this.lblData = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.gbInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInfo
            // 
            this.gbInfo.Controls.Add(this.txtSinglePrice);
            this.gbInfo.Controls.Add(this.label6);
            this.gbInfo.Controls.Add(this.label2);
            this.gbInfo.Controls.Add(this.cboAllegato);
            this.gbInfo.Controls.Add(this.txtEmail);
            this.gbInfo.Controls.Add(this.label1);
            this.gbInfo.Controls.Add(this.lblFattInt);
            this.gbInfo.Controls.Add(this.txtNumero);
            this.gbInfo.Controls.Add(this.lblNumero);
            this.gbInfo.Controls.Add(this.cboSerie);
            this.gbInfo.Controls.Add(this.lblSerie);
            this.gbInfo.Controls.Add(this.dtpDataMovimento);
            this.gbInfo.Controls.Add(this.lblData);
            this.gbInfo.Location = new System.Drawing.Point(4, 3);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(230, 247);
            this.gbInfo.TabIndex = 82;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = "Informazioni";
            // 
            // txtSinglePrice
            // 
            this.txtSinglePrice.Location = new System.Drawing.Point(126, 209);
            this.txtSinglePrice.Name = "txtSinglePrice";
            this.txtSinglePrice.Size = new System.Drawing.Size(95, 20);
            this.txtSinglePrice.TabIndex = 107;
            this.txtSinglePrice.Text = "0";
            this.txtSinglePrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 212);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 108;
            this.label6.Text = "Totale netto:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 106;
            this.label2.Text = "Allegato:";
            // 
            // cboAllegato
            // 
            this.cboAllegato.FormattingEnabled = true;
            this.cboAllegato.Location = new System.Drawing.Point(76, 104);
            this.cboAllegato.Name = "cboAllegato";
            this.cboAllegato.Size = new System.Drawing.Size(145, 21);
            this.cboAllegato.TabIndex = 105;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(76, 78);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(145, 20);
            this.txtEmail.TabIndex = 104;
            this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 103;
            this.label1.Text = "Email:";
            // 
            // lblFattInt
            // 
            this.lblFattInt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFattInt.Location = new System.Drawing.Point(11, 27);
            this.lblFattInt.Name = "lblFattInt";
            this.lblFattInt.Size = new System.Drawing.Size(210, 48);
            this.lblFattInt.TabIndex = 102;
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(126, 183);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(95, 20);
            this.txtNumero.TabIndex = 100;
            this.txtNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNumero
            // 
            this.lblNumero.AutoSize = true;
            this.lblNumero.Location = new System.Drawing.Point(11, 186);
            this.lblNumero.Name = "lblNumero";
            this.lblNumero.Size = new System.Drawing.Size(47, 13);
            this.lblNumero.TabIndex = 99;
            this.lblNumero.Text = "Numero:";
            // 
            // cboSerie
            // 
            this.cboSerie.FormattingEnabled = true;
            this.cboSerie.Location = new System.Drawing.Point(76, 156);
            this.cboSerie.Name = "cboSerie";
            this.cboSerie.Size = new System.Drawing.Size(145, 21);
            this.cboSerie.TabIndex = 98;
            // 
            // lblSerie
            // 
            this.lblSerie.AutoSize = true;
            this.lblSerie.Location = new System.Drawing.Point(11, 160);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(34, 13);
            this.lblSerie.TabIndex = 96;
            this.lblSerie.Text = "Serie:";
            // 
            // dtpDataMovimento
            // 
            this.dtpDataMovimento.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDataMovimento.Location = new System.Drawing.Point(76, 130);
            this.dtpDataMovimento.Name = "dtpDataMovimento";
            this.dtpDataMovimento.Size = new System.Drawing.Size(145, 20);
            this.dtpDataMovimento.TabIndex = 95;
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(11, 134);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(33, 13);
            this.lblData.TabIndex = 78;
            this.lblData.Text = "Data:";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(159, 256);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 80;
            this.btnOk.Text = "Conferma";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.TextChanged += new System.EventHandler(this.btnOk_Click);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // MagaworldControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbInfo);
            this.Controls.Add(this.btnOk);
            this.Name = "MagaworldControl";
            this.Size = new System.Drawing.Size(242, 282);
            this.Load += new System.EventHandler(this.MagaworldControl_Load);
            this.gbInfo.ResumeLayout(false);
            this.gbInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        
    }
}
