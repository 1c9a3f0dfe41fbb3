/*
 * An About dialog that shows the assembly name, with underscores replaced by spaces, and the
 * version from ISDUUtils.AppVersion. Its captions are read from Program.m_ResourceManager in the
 * culture chosen by the caller's language number.
 */
namespace AMT_Info_Browser
{
	using System;
	using System.Windows.Forms;
	using System.Globalization;

	public class aboutForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Button okButton;
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.productLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.AutoSize = true;
			this.productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.productLabel.Location = new System.Drawing.Point(12, 15);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(120, 16);
			this.productLabel.TabIndex = 0;
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(12, 40);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(60, 13);
			this.versionLabel.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(197, 70);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// aboutForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(284, 105);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.productLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "aboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		// languageSelection is MainForm.iCurLanguageSel: 1 English ... 9 Brazilian Portuguese
		public aboutForm(int languageSelection)
		{
			InitializeComponent();

			// The array is indexed with languageSelection - 1, so 3 picks m_GermanCulture, and any
			// value outside 1 to 9 throws IndexOutOfRangeException.
			CultureInfo culture = new CultureInfo[] { Program.m_EnglishCulture, Program.m_FrenchCulture, Program.m_GermanCulture,
				Program.m_SpanishCulture, Program.m_ItalianCulture, Program.m_RussianCulture, Program.m_JapaneseCulture,
				Program.m_ChineseCulture, Program.m_BrazilianPortugueseCulture }[languageSelection - 1];
			string name = typeof(aboutForm).Assembly.GetName().Name.Replace('_', ' ');

			// The resource string is used as a format, with the display name as its argument.
			this.Text = String.Format(Program.m_ResourceManager.GetString("aboutForm", culture), name);
			productLabel.Text = name;
			versionLabel.Text = String.Format(Program.m_ResourceManager.GetString("aboutVersionlabel", culture), ISDUUtils.AppVersion);
			okButton.Text = Program.m_ResourceManager.GetString("okButton", culture);
		}
	}
}
