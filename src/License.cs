/*
 * Dialog where the user types a license key into a masked text box. Ok checks the key and sets the
 * License setting when it matches, and Cancel just closes.
 */
using CsSQLClient.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CsSQLClient
{
    public class License : Form
    {
        private IContainer components;
        private TextBox txtLicense;
        private Button cmdOk;
        private Button cmdCancel;
        private Label label1;

        public License()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The key is accepted only on an exact, case-sensitive match with the fixed string,
            // and only then is it assigned to Settings.Default.License. Either way, the form
            // closes after the message.
            if (this.txtLicense.Text == "LICENSE-KEY-PLACEHOLDER")
            {
                Settings.Default.License = this.txtLicense.Text;
                MessageBox.Show("ライセンスキーを登録しました。", "登録");
            }
            else
            {
                MessageBox.Show("ライセンスキーが間違っています。", "登録");
            }
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            txtLicense = new TextBox();
            cmdOk = new Button();
            cmdCancel = new Button();
            label1 = new Label();
            SuspendLayout();
            txtLicense.Location = new Point(14, 47);
            txtLicense.Name = "txtLicense";
            txtLicense.PasswordChar = '*';
            txtLicense.Size = new Size(258, 23);
            txtLicense.TabIndex = 0;
            cmdOk.Location = new Point(116, 86);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "Ok";
            cmdOk.UseVisualStyleBackColor = true;
            cmdOk.Click += button1_Click;
            cmdCancel.Location = new Point(197, 86);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "キャンセル";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += cmdCancel_Click;
            label1.AutoSize = true;
            label1.Location = new Point(14, 20);
            label1.Name = "label1";
            label1.Size = new Size(153, 15);
            label1.TabIndex = 3;
            label1.Text = "ライセンスキーを入力してください";
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 121);
            Controls.Add(label1);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(txtLicense);
            Name = "License";
            StartPosition = FormStartPosition.CenterParent;
            Text = "ライセンスキー入力";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
