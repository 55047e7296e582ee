/*
 * A top-most dialog that collects a reference ID, a language and, when configured, a second field
 * for a call, and writes the trimmed values onto that call when Okay is pressed. The constructor
 * links the form to the call, fills the language list and adjusts the layout to whether the extra
 * field is shown. Every text change reruns Validate, so Okay is enabled only while each tracked
 * control holds non-blank text. On closing, the form cancels a shared token source, unlinks itself
 * from the call and stores its screen position for the next prompt.
 */
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Extensibility;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace BradaNo
{
    public class CustomerRefPrompt : Form
    {
        Call _call;
        private System.ComponentModel.IContainer components;
        private Label lbl_prompt;
        private TextBox tb_ClientRef;
        private Button btn_okay;
        private ComboBox cmbx_Language;
        private Label label1;
        private Label additionalFieldTitle;
        private TextBox additionalField;

        /// <summary>
        /// Shared by all instances: null until the first prompt closes, after which each new prompt
        /// opens where the last one was.
        /// </summary>
        public static Point? Position { get; set; } = null;

        /// <summary>
        /// Controls that Validate requires to be non-blank; the additional field joins only when it
        /// is shown.
        /// </summary>
        List <Control> controls = new List<Control>();

        /// <summary>
        /// Culture names kept even though they include a region part, which the filter in
        /// GetListOfLanguages would otherwise drop.
        /// </summary>
        List<string> obligatoryCultures = new List<string>()
        {
            "en-PH"
        };

        internal CustomerRefPrompt(Call call)
        {
            call.customerRefPrompt = this;

            _call = call;
            InitializeComponent();

            if (!string.IsNullOrWhiteSpace(Shared.CustomerRefCustomTitle))
            {
                lbl_prompt.Text = Shared.CustomerRefCustomTitle;
            }

            cmbx_Language.Items.AddRange(GetListOfLanguages().OrderBy(s => s).ToArray());

            controls.Add(tb_ClientRef);
            controls.Add(cmbx_Language);
            if (Shared.ShowCustomerRefAdditionalField)
            {
                additionalField.Visible = true;
                additionalFieldTitle.Visible = true;
                additionalFieldTitle.Text = Shared.CustomerRefAdditionalFieldTitle;
                controls.Add(additionalField);
            }
            else
            {
                // Without the extra field, the button moves up from 135 to 95, just below the
                // language box (64 + 21 = 85), and the form shrinks to match.
                Size = new Size(Size.Width, 170);
                btn_okay.Location = new Point(btn_okay.Location.X, 95);
            }

            this.Closing += new System.ComponentModel.CancelEventHandler(this.CustomerRefPrompt_Closing);
        }

        private void btn_okay_click(object sender, EventArgs e)
        {
            Submit();
        }

        private void tb_ClientRef_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cmbx_Language.Focus();
            }
        }

        private void Submit()
        {
            _call.CustomerRefTemp = tb_ClientRef.Text.Trim();
            // Visibility mirrors the Shared flag set in the constructor; when hidden,
            // CustomerRefSecondTemp is left unchanged.
            if (additionalFieldTitle.Visible)
            {
                _call.CustomerRefSecondTemp = additionalField.Text.Trim();
            }
            _call.Language = cmbx_Language.Text;
            Close();
        }

        private void CustomerRefPrompt_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing fires on every close path, whether Submit or the window's close box; the
            // null check skips a token source that was never created.
            CallManager.CustomerRefPromptClosedTokenSource?.Cancel();
            _call.customerRefPrompt = null;
        }

        List<string> GetListOfLanguages()
        {
            var list = new List<string>();
            // For example, "fr" and "en-PH" are kept, "fr-FR" is dropped, and the invariant
            // culture is skipped because its name is empty.
            foreach (var culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures))
            {
                if (obligatoryCultures.Contains(culture.Name))
                {
                    list.Add(culture.EnglishName);
                }
                else if (!culture.Name.Contains('-') && !string.IsNullOrWhiteSpace(culture.Name))
                {
                    list.Add(culture.EnglishName);
                }
            }
            return list;
        }

        private void CustomerRefPrompt_FormClosing(object sender, FormClosingEventArgs e)
        {
            Position = new Point(Left, Top);
        }

        private void CustomerRefPrompt_Load(object sender, EventArgs e)
        {
            if (Position != null) { this.Location = (Point)Position; }
        }

        /// <summary>
        /// Stops at the first blank control. For example, with a reference but no language, Okay
        /// stays disabled.
        /// </summary>
        private void Validate()
        {
            foreach (var item in controls)
            {
                if (string.IsNullOrWhiteSpace(item.Text))
                {
                    if (btn_okay.Enabled) { btn_okay.Enabled = false; }
                    return;
                }
            }

            if (!btn_okay.Enabled) { btn_okay.Enabled = true; }
        }

        private void cmbx_Language_TextChanged(object sender, EventArgs e)
        {
            Validate();
        }

        private void tb_ClientRef_TextChanged(object sender, EventArgs e)
        {
            Validate();
        }

        private void additionalField_TextChanged(object sender, EventArgs e)
        {
            // While the field is hidden it is not in the controls list, so validating here would
            // change nothing.
            if (Shared.ShowCustomerRefAdditionalField)
            {
                Validate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerRefPrompt));
            this.lbl_prompt = new Label();
            this.tb_ClientRef = new TextBox();
            this.btn_okay = new Button();
            this.cmbx_Language = new ComboBox();
            this.label1 = new Label();
            this.additionalFieldTitle = new Label();
            this.additionalField = new TextBox();
            this.SuspendLayout();
            // 
            // lbl_prompt
            // 
            this.lbl_prompt.AutoSize = true;
            this.lbl_prompt.Location = new Point(12, 9);
            this.lbl_prompt.Name = "lbl_prompt";
            this.lbl_prompt.Size = new Size(150, 13);
            this.lbl_prompt.TabIndex = 0;
            this.lbl_prompt.Text = "Please input the Reference ID";
            // 
            // tb_ClientRef
            // 
            this.tb_ClientRef.Location = new Point(15, 25);
            this.tb_ClientRef.Name = "tb_ClientRef";
            this.tb_ClientRef.Size = new Size(257, 20);
            this.tb_ClientRef.TabIndex = 1;
            this.tb_ClientRef.TextChanged += new EventHandler(this.tb_ClientRef_TextChanged);
            this.tb_ClientRef.KeyDown += new KeyEventHandler(this.tb_ClientRef_KeyDown);
            // 
            // btn_okay
            // 
            this.btn_okay.BackColor = Color.White;
            this.btn_okay.Enabled = false;
            this.btn_okay.Location = new Point(15, 135);
            this.btn_okay.Name = "btn_okay";
            this.btn_okay.Size = new Size(260, 24);
            this.btn_okay.TabIndex = 3;
            this.btn_okay.Text = "Okay";
            this.btn_okay.UseVisualStyleBackColor = false;
            this.btn_okay.Click += new EventHandler(this.btn_okay_click);
            // 
            // cmbx_Language
            // 
            this.cmbx_Language.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cmbx_Language.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbx_Language.FormattingEnabled = true;
            this.cmbx_Language.Location = new Point(15, 64);
            this.cmbx_Language.Name = "cmbx_Language";
            this.cmbx_Language.Size = new Size(257, 21);
            this.cmbx_Language.TabIndex = 2;
            this.cmbx_Language.TextChanged += new EventHandler(this.cmbx_Language_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Language";
            // 
            // additionalFieldTitle
            // 
            this.additionalFieldTitle.AutoSize = true;
            this.additionalFieldTitle.Location = new Point(12, 88);
            this.additionalFieldTitle.Name = "additionalFieldTitle";
            this.additionalFieldTitle.Size = new Size(78, 13);
            this.additionalFieldTitle.TabIndex = 5;
            this.additionalFieldTitle.Text = "Additional Field";
            this.additionalFieldTitle.Visible = false;
            // 
            // additionalField
            // 
            this.additionalField.Location = new Point(15, 104);
            this.additionalField.Name = "additionalField";
            this.additionalField.Size = new Size(257, 20);
            this.additionalField.TabIndex = 6;
            this.additionalField.Visible = false;
            this.additionalField.TextChanged += new EventHandler(this.additionalField_TextChanged);
            // 
            // CustomerRefPrompt
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(284, 171);
            this.Controls.Add(this.additionalField);
            this.Controls.Add(this.additionalFieldTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbx_Language);
            this.Controls.Add(this.btn_okay);
            this.Controls.Add(this.tb_ClientRef);
            this.Controls.Add(this.lbl_prompt);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerRefPrompt";
            this.Text = "Evveria Skype Recorder";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.CustomerRefPrompt_FormClosing);
            this.Load += new EventHandler(this.CustomerRefPrompt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
