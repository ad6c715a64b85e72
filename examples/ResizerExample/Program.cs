/*
 * A Windows Forms sample. ExampleForm places a label, a text box, a button, and a bordered panel
 * holding a check box. It then points a Resizer at the form itself, with a start size equal to the
 * form's designed client size of 392x292. Main runs that form with visual styles enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms;

namespace ResizerExample
{
    public class ExampleForm : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Button button1;
        private Panel panel1;
        private CheckBox checkBox1;
        private Resizer resizer1;

        public ExampleForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Laid out as the Windows Forms designer writes it.
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.panel1 = new Panel();
            this.checkBox1 = new CheckBox();
            this.resizer1 = new Resizer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // label1
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 20);
            this.label1.Text = "Name:";
            // textBox1
            this.textBox1.Location = new Point(80, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(200, 20);
            // button1
            this.button1.Location = new Point(290, 10);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 25);
            this.button1.Text = "OK";
            // panel1
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Location = new Point(12, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(368, 230);
            // checkBox1
            this.checkBox1.Location = new Point(10, 10);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(150, 24);
            this.checkBox1.Text = "Remember me";
            // resizer1
            this.resizer1.MainContainer = this;
            this.resizer1.MainContainerStartSize = new Size(392, 292);
            // ExampleForm
            this.ClientSize = new Size(392, 292);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "ExampleForm";
            this.Text = "Resizer example";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }
}
