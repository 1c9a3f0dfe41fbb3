// Stand-in for the outside IP address edit control (not served by any registry): four octet
// fields separated by dots, with the members the program's forms use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : Control
    {
        private readonly TextBox[] fields = new TextBox[4];
        private readonly Label[] dots = new Label[3];

        public IPAddressControl()
        {
            SuspendLayout();
            BackColor = SystemColors.Window;
            for (int i = 0; i < fields.Length; i++)
            {
                TextBox field = new TextBox();
                field.BorderStyle = BorderStyle.None;
                field.MaxLength = 3;
                field.TextAlign = HorizontalAlignment.Center;
                field.KeyPress += Field_KeyPress;
                field.TextChanged += Field_TextChanged;
                fields[i] = field;
                Controls.Add(field);
                if (i < dots.Length)
                {
                    dots[i] = new Label();
                    dots[i].Text = ".";
                    dots[i].TextAlign = ContentAlignment.MiddleCenter;
                    Controls.Add(dots[i]);
                }
            }
            Size = new Size(120, 20);
            ResumeLayout();
        }

        // The four octets in the order they are shown ("a.b.c.d" gives a, b, c, d); an empty field is 0.
        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < fields.Length; i++)
                bytes[i] = fields[i].Text.Length == 0 ? (byte)0 : byte.Parse(fields[i].Text);
            return bytes;
        }

        public override string Text
        {
            get { return string.Join(".", Array.ConvertAll(fields, f => f.Text)); }
            set
            {
                string[] parts = (value ?? "").Split('.');
                for (int i = 0; i < fields.Length; i++)
                    fields[i].Text = i < parts.Length ? parts[i].Trim() : "";
                base.Text = Text;
            }
        }

        // A sunken border, like a text box (WS_EX_CLIENTEDGE).
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x200;
                return cp;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int dotWidth = 6, width = (ClientSize.Width - dots.Length * dotWidth) / fields.Length;
            for (int i = 0, x = 0; i < fields.Length; i++, x += width + dotWidth)
            {
                fields[i].SetBounds(x, (ClientSize.Height - fields[i].Height) / 2, width, fields[i].Height);
                if (i < dots.Length)
                    dots[i].SetBounds(x + width, 0, dotWidth, ClientSize.Height);
            }
        }

        // Digits only; a dot after typed digits, or a full field, moves on to the next octet.
        private void Field_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox field = (TextBox)sender;
            if (e.KeyChar == '.')
            {
                if (field.Text.Length > 0 && field.SelectionLength == 0)
                    MoveNext(field);
                e.Handled = true;
            }
            else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        private void Field_TextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            int value;
            if (field.Text.Length > 0 && (!int.TryParse(field.Text, out value) || value > 255))
                field.Text = "255";
            else if (field.Text.Length == field.MaxLength && field.Focused)
                MoveNext(field);
            OnTextChanged(EventArgs.Empty);
        }

        private void MoveNext(TextBox field)
        {
            int i = Array.IndexOf(fields, field);
            if (i < fields.Length - 1)
            {
                fields[i + 1].Focus();
                fields[i + 1].SelectAll();
            }
        }
    }
}
