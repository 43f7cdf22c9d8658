/*
 * Loads a whole file chosen by the user into memory and prints one region of it as a table of
 * nibble pairs. The combo holds the region description, and GetTyreIdSearchMap turns the bytes at
 * that offset into entries. DisplayButtonClick appends these entries eight to a line. Committing a
 * combo selection repeats the display once a file is loaded.
 */
namespace ESMConfigurator
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public partial class UVisionC51MAPAnalyzer : Form
    {
        /// <summary>
        /// Null until Browse loads a file; offsets in ComboBoxItem index it directly.
        /// </summary>
        private byte[] hexFileData;

        public UVisionC51MAPAnalyzer()
        {
            this.InitializeComponent();
            // Offset 0 read as an array of 4-byte records, where the byte at 0 is the record
            // count.
            this.ParameterComboBox.Items.Add(new ComboBoxItem("TyreIdSearchMap", 0, 4, true));
            this.ParameterComboBox.SelectedIndex = 0;
        }

        public class ComboBoxItem
        {
            /// <summary>
            /// When true, the byte at Address is a record count and Length is the record size; when
            /// false, Length bytes are read straight from Address.
            /// </summary>
            public bool Array;

            public byte Length;

            private string text;
            private uint address;

            public string Text
            {
                get
                {
                    return this.text;
                }

                set
                {
                    this.text = value;
                }
            }

            public uint Address
            {
                get
                {
                    return this.address;
                }

                set
                {
                    this.address = value;
                }
            }

            public ComboBoxItem(string text, uint address, byte length, bool array)
            {
                this.Text = text;
                this.Address = address;
                this.Length = length;
                this.Array = array;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            this.openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            this.openFileDialog.RestoreDirectory = true;

            // Cancelling keeps the previously loaded data.
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.HexFileLabel.Text = this.openFileDialog.FileName;

                this.hexFileData = File.ReadAllBytes(this.openFileDialog.FileName);
            }
        }

        private void ParameterComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.hexFileData != null)
            {
                this.DisplayButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Each byte becomes its index in hex, then the high nibble, a colon and the low nibble. In
        /// flat mode, byte 0xA5 at i = 0 with Length 4 gives "3a:5". Out-of-range offsets throw,
        /// and DisplayButtonClick reports the error.
        /// </summary>
        private List<string> GetTyreIdSearchMap(ComboBoxItem type)
        {
            List<string> buffer = new List<string>();

            if (type.Array == false)
            {
                for (int i = 0; i < type.Length; i++)
                {
                    string lower = (this.hexFileData[type.Address + i] & 0x0F).ToString("x");
                    string upper = (this.hexFileData[type.Address + i] >> 4).ToString("x");
                    buffer.Add((type.Length - i - 1).ToString("x") + upper + ":" + lower);
                }
            }
            else
            {
                // A count of 0 gives an empty list; with count 2 and Length 4, the byte at i = 1
                // of record 0 gets index (2-0-1)*4+1 = 5.
                int arrayLength = this.hexFileData[type.Address];
                for (int j = 0; j < arrayLength; j++)
                {
                    for (int i = 0; i < type.Length; i++)
                    {
                        string lower = (this.hexFileData[type.Address + 1 + j * type.Length + i] & 0x0F).ToString("x");
                        string upper = (this.hexFileData[type.Address + 1 + j * type.Length + i] >> 4).ToString("x");
                        buffer.Add(((arrayLength - j - 1) * type.Length + i).ToString("x") + upper + ":" + lower);
                    }
                }
            }

            for (int i = 0; i < buffer.Count; i++)
            {
                // In this format "ff:ff" arises only for index 15 holding byte 0xFF, and it
                // discards the whole list.
                if (buffer[i] == "ff:ff")
                {
                    return null;
                }
            }

            return buffer;
        }

        /// <summary>
        /// Output is appended without clearing, separated by tabs, with a line break after every
        /// eighth entry; a null list prints nothing. Any exception, including a click before a file
        /// is loaded, is shown in a message box.
        /// </summary>
        private void DisplayButtonClick(object sender, EventArgs e)
        {
            try
            {
                List<string> mapList = this.GetTyreIdSearchMap((ComboBoxItem)this.ParameterComboBox.SelectedItem);
                if (mapList == null)
                {
                    return;
                }

                for (int i = 0; i < mapList.Count; i++)
                {
                    this.MapResultTextBox.AppendText(mapList[i] + "\t");

                    if ((i + 1) % 8 == 0)
                    {
                        this.MapResultTextBox.AppendText("\n");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
