/*
 * Shows the trial nag or purchase dialog and decides from the constructor arguments whether the
 * user may go on or must exit. In the days-remaining case it parses the stored first-run and
 * last-run timestamps and computes the trial day. It then runs a one-second countdown that closes
 * the dialog with OK. It also creates frmMain once per process. In the expired case, or when the
 * trial window has passed, it hides the countdown and shows an Exit button instead, and closing
 * the form ends the process. Static fields such as Msg and RenMove carry this state across
 * instances and into the event handlers.
 */
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    using System;
    using System.Drawing;
    using Microsoft.Win32;
    using System.Security.Cryptography;
    using System.Threading;

    public class frmPurchase : CustomForm
    {
        /// <summary>
        /// Process-wide flag. The days-remaining branch sets it the first time so that frmMain is
        /// created only once, and the register handler reads it to decide whether to show this form
        /// again.
        /// </summary>
        public static bool RenMove = false;
        public int TrialDay = 1;
        public int RemainingDays = 30;
        /// <summary>
        /// Seconds left on the countdown. timContinue_Tick decrements it once per one-second tick,
        /// so the dialog closes itself after ten ticks.
        /// </summary>
        public int TimerCount = 10;
        /// <summary>
        /// Raw timestamp strings as passed in, kept static. They are expected in the 14-digit
        /// layout that ParseDate reads.
        /// </summary>
        public static string Datefrom = "";
        public static string Datelast = "";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnBuy;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.Timer timContinue;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnExit;
        /// <summary>
        /// Static, so the FormClosing handler sees the mode set by the most recent constructor,
        /// including the switch to License_Expired made when the trial window has passed.
        /// </summary>
        public static DisplayMessageType1 Msg;
        /// <summary>
        /// Set by every constructor, so it refers to the most recently built dialog.
        /// </summary>
        public static frmPurchase Instance = null;

        public frmPurchase()
        {
            InitializeComponent();
            Instance = this;
        }

        /// <summary>
        /// The timer stays enabled from InitializeComponent here, so the countdown runs even for
        /// License_Expired. Only the three-argument overload swaps in the Exit button.
        /// </summary>
        public frmPurchase(DisplayMessageType1 msgtype)
            : this()
        {
            if (msgtype == DisplayMessageType1.License_Expired)
            {
                lblMsg.Text = TranslateHelper.Translate("Your trial period of the application has expired ! Please Click on the Buy Button to Buy the Application !");
            }
            Msg = msgtype;
        }

        public frmPurchase(DisplayMessageType1 msgtype, string datefrom, string datelast)
            : this()
        {
            Msg = msgtype;
            Datefrom = datefrom;
            Datelast = datelast;

            // Expired mode hides and disables the continue button and the countdown, then moves
            // btnExit onto the spot btnClose had. This leaves closing as the only way out, and
            // FormClosing then ends the process.
            if (msgtype == DisplayMessageType1.License_Expired)
            {
                lblMsg.Text = TranslateHelper.Translate("Your trial period of the application has expired ! Please Click on the Buy Button to Buy the Application !");
                btnClose.Enabled = false;
                btnClose.Visible = false;
                lblWait.Visible = false;
                timContinue.Enabled = false;
                btnExit.Visible = true;
                btnExit.Left = btnClose.Left;
                btnExit.Top = btnClose.Top;
            }
            else if (msgtype == DisplayMessageType1.License_N_Days_Remaining)
            {
                // DateTime.Now is the fallback when parsing fails. Later calls to Now are never
                // earlier than it, so the checks below pass and the trial counts as day 1.
                System.DateTime firstdate = DateTime.Now;
                try
                {
                    firstdate = ParseDate(datefrom);
                }
                catch
                {
                    // A parse failure ends the process only when this HKCU subkey exists.
                    // Otherwise the fallback date is kept.
                    if (Registry.CurrentUser.OpenSubKey(TranslateHelper.Translate("Νέα Εικόνα")) != null)
                    {
                        Environment.Exit(0);
                    }
                }
                System.DateTime lastdate = DateTime.Now;
                try
                {
                    lastdate = ParseDate(datelast);
                }
                catch
                {
                    if (Registry.CurrentUser.OpenSubKey(TranslateHelper.Translate("Νέα Εικόνα")) != null)
                    {
                        Environment.Exit(0);
                    }
                }

                // The process exits when the current time is earlier than either stored timestamp.
                if (System.DateTime.Now.CompareTo(firstdate) < 0)
                {
                    Environment.Exit(0);
                    this.Dispose();
                    SettingsHelper.RenMove = true;
                    return;
                }
                else if (System.DateTime.Now.CompareTo(lastdate) < 0)
                {
                    Environment.Exit(0);
                    this.Dispose();
                    SettingsHelper.RenMove = true;
                    return;
                }
                else if (firstdate.AddDays(int.Parse(TranslateHelper.Translate("Αλλαγή στοιχείων εικόνας"))).CompareTo(DateTime.Now) >= 0)
                {
                    timContinue.Enabled = true;
                    // Only whole days count. If now is 2 days 5 hours after firstdate, ts.Days is
                    // 2, so TrialDay is 3 and RemainingDays is N minus 2.
                    System.TimeSpan ts = DateTime.Now.Subtract(firstdate);
                    int days = int.Parse(TranslateHelper.Translate("Αλλαγή στοιχείων εικόνας")) - ts.Days;

                    TrialDay = ts.Days + 1;
                    RemainingDays = days;
                    lblMsg.Text = "You are on day " + TrialDay.ToString() + " of your trial.\n\nYou can use the application for other " + RemainingDays.ToString() + " days.\n\nPlease Buy the application for unlimited use, to get rid of this screen, technical support via email and to support us !";
                    // The English text set above stays in place unless the UI culture name matches
                    // one of these exact strings.
                    if (Thread.CurrentThread.CurrentUICulture.ToString() == "es-ES")
                    {
                        lblMsg.Text = "Se encuentra en el día " + TrialDay.ToString() + " de su prueba.\n\n Puede usar la aplicación durante otros " + RemainingDays.ToString() + " días.\n\nPor favor compre la aplicación para obtener un uso ilimitado, para librarse de esta pantalla, para obtener soporte técnico por correo electrónico y para apoyarnos.";
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.ToString() == "de-DE")
                    {
                        lblMsg.Text = "Sie sind am Tag " + TrialDay.ToString() + " Ihrer Testphase. \n\nSie können die Anwendung für weitere " + RemainingDays.ToString() + " Tage verwenden.Bitte kaufen Sie die Anwendung um sie unbegrenzt zu nutzen und um diesen Bildschirm loszuwerden. Sie erhalten technische Unterstützung per E-Mail und unterstützen uns!";
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.ToString() == "pt-PT")
                    {
                        lblMsg.Text = "Está no dia " + TrialDay.ToString() + " do seu teste.\n\nVocê pode comprar a aplicação para outros dias " + RemainingDays.ToString() + " .Por favor Compre a aplicação para um uso ilimitado, para se livrar deste ecrã, para ter apoio técnico via email e para nos ajudar !";
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.ToString() == "fr-FR")
                    {
                        lblMsg.Text = "Vous êtes le jour " + TrialDay.ToString() + " de votre essai. \n\nVous pouvez utiliser la demande pour d'autres jours " + RemainingDays.ToString() + ".Achetez l'application pour une utilisation illimitée, pour vous débarrasser de cet écran, un support technique par courrier électronique et pour nous soutenir!";
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.ToString() == "it-IT")
                    {
                        lblMsg.Text = "Sei al giorno " + TrialDay.ToString() + " della tua prova.\n\nPuoi usare l’applicazione per altri " + RemainingDays.ToString() + " giorni.Acquista l’applicazione per utilizzo illimitato, sbarazzarti di questa schermata, supporto tecnico via e-mail e per sostenerci!";
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.ToString() == "ja-JP")
                    {
                        lblMsg.Text = "あなたはあなたの試行の" + TrialDay.ToString() + "日です。 \n\nこのアプリケーションは他の" + RemainingDays.ToString() + "日間使用できます。この画面を取り除くために、無制限に使用するためのアプリケーションを購入してください。また、電子メールによる技術サポートと私たちをサポートしてください！";
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.ToString() == "zh-CHS")
                    {
                        lblMsg.Text = "现在是您试用的第" + TrialDay.ToString() + "天。\n\n您还可以使用该应用程序" + RemainingDays.ToString() + "天。请购买无限使用的应用程序，摆脱此屏幕，请通过电子邮件联系技术支持，并支持我们！";
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.ToString() == "ru-RU")
                    {
                        lblMsg.Text = "Вы находитесь на дне " + TrialDay.ToString() + " своего испытания. \n\nВы можете использовать приложение для других  " + RemainingDays.ToString() + " дней.Пожалуйста, купите приложение для неограниченного использования, чтобы избавиться от этого экрана, свяжитесь с технической поддержки по электронной почте и поддержите нас!";
                    }

                    // The first dialog in the process builds the main form and starts its timer1.
                    // Later instances skip this because RenMove is static.
                    if (!RenMove)
                    {
                        RenMove = true;
                        frmMain.Instance = new frmMain();
                        frmMain.Instance.timer1.Enabled = true;
                    }
                }
                else
                {
                    // The trial window has passed, so the dialog switches to expired mode at
                    // runtime. Msg changes too, which makes FormClosing end the process.
                    Msg = DisplayMessageType1.License_Expired;
                    lblMsg.Text = TranslateHelper.Translate("Your trial period of the application has expired ! Please Click on the Buy Button to Buy the Application !");
                    btnClose.Enabled = false;
                    btnClose.Visible = false;
                    lblWait.Visible = false;
                    timContinue.Enabled = false;
                    btnExit.Visible = true;
                    btnExit.Left = btnClose.Left;
                    btnExit.Top = btnClose.Top;

                }
            }
        }

        private void frmPurchase_Load(object sender, System.EventArgs e)
        {
            lblAppName.Text = Module.ApplicationName;
            // Centres the application name horizontally using the label's current width.
            lblAppName.Left = this.Width / 2 - lblAppName.Width / 2;

            // The configured price is appended to the Buy caption only when the setting is not
            // empty.
            if (Properties.Settings.Default.Price != string.Empty)
            {
                btnBuy.Text += " " + Properties.Settings.Default.Price;
            }

            // A static flag held by SettingsHelper ends the process as soon as the form loads.
            if (SettingsHelper.RenMove)
            {
                Environment.Exit(0);
                this.DialogResult = DialogResult.Cancel;
                this.Dispose();
            }
        }

        private void btnRegister_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            frmAdeia frm = new frmAdeia();
            frm.ShowDialog();
            if (RenMove)
            {
                this.Show();
            }
        }

        /// <summary>
        /// Ticks every 1000 ms. When the count reaches 0 the handler enables the continue button
        /// and stops the timer. It then calls btnClose_Click directly, which sets DialogResult to
        /// OK and closes a modal dialog. The label is refreshed for counts down to 0.
        /// </summary>
        private void timContinue_Tick(object sender, System.EventArgs e)
        {
            TimerCount--;
            if (TimerCount == 0)
            {
                btnClose.Enabled = true;
                timContinue.Enabled = false;
                btnClose_Click(null, null);
            }

            // The English "Please wait (n)" text is replaced when the UI culture matches one of
            // the listed names.
            if (TimerCount >= 0)
            {
                lblWait.Text = TranslateHelper.Translate("Please wait") + " (" + TimerCount.ToString() + ")";
                if (Thread.CurrentThread.CurrentUICulture.ToString() == "es-ES")
                {
                    lblWait.Text = TranslateHelper.Translate("Por favor espere") + " (" + TimerCount.ToString() + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "de-DE")
                {
                    lblWait.Text = TranslateHelper.Translate("Bitte warten") + " (" + TimerCount.ToString() + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "pt-PT")
                {
                    lblWait.Text = TranslateHelper.Translate("Por favor aguarde") + " (" + TimerCount.ToString() + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "fr-FR")
                {
                    lblWait.Text = TranslateHelper.Translate("Veuillez patienter") + " (" + TimerCount.ToString() + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "it-IT")
                {
                    lblWait.Text = TranslateHelper.Translate("Attendere prego") + " (" + TimerCount.ToString() + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "ja-JP")
                {
                    lblWait.Text = TranslateHelper.Translate("しばらくお待ちください") + " (" + TimerCount.ToString() + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "zh-CHS")
                {
                    lblWait.Text = TranslateHelper.Translate("请稍后") + " (" + TimerCount.ToString() + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "ru-RU")
                {
                    lblWait.Text = TranslateHelper.Translate("Пожалуйста подождите") + " (" + TimerCount.ToString() + ")";
                }
            }
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
        /// caller.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The form has no border style, so a gray rectangle inset two pixels from each edge is
        /// drawn as a frame.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, new Rectangle(2, 2, this.Width - 4, this.Height - 4));
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            // Opens Module.BuyURL through the shell, so the system's default handler for that URL
            // is used.
            System.Diagnostics.Process.Start(Module.BuyURL);
        }

        /// <summary>
        /// Reads a fixed-width yyyyMMddHHmmss string. Year is characters 0–3, then month, day,
        /// hour, minute and second take two characters each. A string shorter than 14 characters,
        /// non-digit text or an out-of-range field throws, and the constructor's catch blocks rely
        /// on that.
        /// </summary>
        public static System.DateTime ParseDate(string datestr)
        {
            return new DateTime(int.Parse(datestr.Substring(0, 4)), int.Parse(datestr.Substring(4, 2)), int.Parse(datestr.Substring(6, 2)), int.Parse(datestr.Substring(8, 2)), int.Parse(datestr.Substring(10, 2)), int.Parse(datestr.Substring(12, 2)));
        }

        /// <summary>
        /// Hides this dialog while frmAdeia runs modally, then shows it again only if RenMove is
        /// set.
        /// </summary>
        private void btnRegister_Click_1(object sender, EventArgs e)
        {
            this.Visible = false;
            frmAdeia frm = new frmAdeia();
            frm.ShowDialog();
            if (RenMove)
            {
                this.Show();
            }

        }

        /// <summary>
        /// Disposes the main form built during the trial check and clears its static reference
        /// before closing. The close raises FormClosing, which ends the process in expired mode.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (frmMain.Instance != null)
            {
                frmMain.Instance.Dispose();
                frmMain.Instance = null;
            }
            this.Close();
        }

        /// <summary>
        /// Runs on every close path, including the OK result from the countdown. It terminates the
        /// application only when Msg is License_Expired.
        /// </summary>
        private void frmPurchase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Msg == DisplayMessageType1.License_Expired)
            {
                Environment.Exit(0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created enabled with a 1000 ms interval, so the countdown starts unless a
        /// constructor disables it. btnRegister is wired to btnRegister_Click_1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPurchase));
            this.timContinue = new System.Windows.Forms.Timer(this.components);
            this.btnExit = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblWait = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnBuy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timContinue
            // 
            this.timContinue.Enabled = true;
            this.timContinue.Interval = 1000;
            this.timContinue.Tick += new System.EventHandler(this.timContinue_Tick);
            // 
            // btnExit
            // 
            this.btnExit.Image = Properties.Resources.exit1;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Image = Properties.Resources.key1;
            resources.ApplyResources(this.btnRegister, "btnRegister");
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click_1);
            // 
            // lblAppName
            // 
            resources.ApplyResources(this.lblAppName, "lblAppName");
            this.lblAppName.BackColor = System.Drawing.Color.Transparent;
            this.lblAppName.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblAppName.Name = "lblAppName";
            // 
            // lblWait
            // 
            resources.ApplyResources(this.lblWait, "lblWait");
            this.lblWait.BackColor = System.Drawing.Color.Transparent;
            this.lblWait.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblWait.Name = "lblWait";
            // 
            // btnClose
            // 
            this.btnClose.Image = Properties.Resources.arrow_right_blue;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // btnBuy
            // 
            this.btnBuy.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnBuy, "btnBuy");
            this.btnBuy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBuy.Image = Properties.Resources.cart_icon_b_24;
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // frmPurchase
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnBuy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPurchase";
            this.ShowInTaskbar = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPurchase_FormClosing);
            this.Load += new System.EventHandler(this.frmPurchase_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
