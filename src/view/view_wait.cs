/*
 * Shows a borderless, fixed-size white window centered on screen with a stretched loading image;
 * it has no controls or logic of its own.
 */
using System.Windows.Forms;
using efinanceira.Properties;

namespace efinanceira.view
{
    public class view_wait : Form
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public view_wait()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DoubleBuffered limits flicker when the stretched background image repaints.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // 
            // view_wait
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BackgroundImage = Resources.loadingNew;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new System.Drawing.Size(218, 100);
            ControlBox = false;
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "view_wait";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
