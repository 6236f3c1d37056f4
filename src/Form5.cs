/*
 * Shows a read-only help dialog with one of four fixed texts, picked by m_type. The texts explain
 * random number generation, diceware indexing, string output and the word-list file format, in
 * Finnish or English. Nothing is built in the constructor: Load starts timer1, and its first Tick
 * builds the text in the language of the current culture. That tick turns the timer off, so the
 * text is built once, and button1 closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace passg {
    public class Form5 : Form {
        /// <summary>
        /// Chooses which text the first Tick shows: 0 is the general random-index description, 1
        /// the diceware variant, 2 the hex/base64/numeric string variant and 3 the word-list
        /// format. Any other value leaves the box empty. It is read only inside timer1_Tick, so the
        /// caller must set it before that first tick, and setting it before showing the form is
        /// enough.
        /// </summary>
        public int m_type;
        /// <summary>
        /// Holds the whole text. InitializeComponent makes it read-only, and its size and other
        /// layout come from the form's resources.
        /// </summary>
        private TextBox textBox1;
        /// <summary>
        /// Has no Interval set in code, so it ticks at the WinForms default. Its only job is to run
        /// the text builder once after Load.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Button button1;

        /// <summary>
        /// Set in InitializeComponent and owns timer1, so Dispose can release the timer through it.
        /// </summary>
        private IContainer components = null;

        public Form5() {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the text in a Tick after Load instead of here, so the form is first shown and then
        /// gets its content.
        /// </summary>
        private void Form5_Load(object sender, EventArgs e) {
            // Starts the one-shot tick that fills textBox1. Without it the box stays empty.
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e) {
            // Disabling at once makes this handler run a single time. Otherwise the text would be
            // rebuilt and reassigned at every interval, resetting the box each time.
            timer1.Enabled=false;
            // Starts empty, so an m_type outside 0 to 3 assigns an empty string to the box.
            string txt="";

            // language
            CultureInfo ci=Thread.CurrentThread.CurrentCulture;
            // Tests CurrentCulture, the formatting culture, not CurrentUICulture. Only the
            // two-letter code "fi" picks Finnish; every other culture, including the invariant
            // one, falls to English.
            bool finnish=(ci.TwoLetterISOLanguageName=="fi");            
            // Types 0, 1 and 2 repeat the same opening paragraphs word for word. Only the part
            // after the description of C2 changes, so a fix to the shared wording must be made in
            // all six language blocks.
            if (m_type==0) {
                if (finnish) {
                    txt+="Tässä kuvataan satunnaislukugeneraattorin toiminta.\r\n\r\n";
                    txt+="Ohjelman alussa 128 siementavua B alustetaan tietokoneen " +
                        "prosessien ja säikeiden tiivistetyistä sen hetkisistä arvoista.\r\n\r\n";
                    txt+="Kun tarvitaan satunnaisia tavuja, niin C# kielen RandomNumberGenerator -kutsua "+
                        "käytetään luomaan 32 satunnaista tavua A.\r\n\r\n";
                    txt+="A2=sha256(A)\r\n";
                    txt+="B2=sha256(B)\r\n";
                    txt+="C=A2 xor B2\r\n";
                    txt+="C2=sha256(C)\r\n\r\n";
                    txt+="Kun C2 on laskettu, uusi B muodostetaan,  " +
                        "B_uusi=sha512(B_vanha), siten että ensimmäiset 64 "+
                        "tavua  B_vanha'sta tiivistetään sha512'lla ensimmäisiksi 64 tavuksi B_uutta "+
                        "ja seuraavat 64 tavua B_vanha'sta tiivistetään sha512'lla esuraaviksi 64 tavuiksi B_uutta.\r\n\r\n";
                    txt+="AES salausalgoritmia käytetään ns. 'counter' -moodissa luomaan lista 32 bittisiä positiivisia kokonaislukuja.\r\n\r\n";
                    txt+="Seuraavassa 'modval' on sanojen lukumäärä käsiteltävässä listassa ja % operaation on modulo operaatio.\r\n";
                    txt+="Laske:\r\n";
                    // As a worked case of the rejection formula shown here: with modval = 7776, z
                    // = 4294967295 % 7776 = 2559, so maxval = 4294964736 = 552336 × 7776. Keeping
                    // only values below maxval leaves exactly 552336 values for each remainder.
                    txt+="z = 0xFFFFFFFF % modval\r\n";
                    txt+="maxval = 0xFFFFFFFF - z\r\n\r\n";    
                    txt+="Ne AES'illa luodut luvut, jotka ovat pienempiä kuin 'maxval' laitetaan listaan R. "+
                         "Kun uusi diceware numero tai indeksi listaan tarvitaan, laske:\r\n\r\n";
                    // Type 0 names R[0], one index per request. Type 1 below uses R[i], one index
                    // per word of the passphrase; that is the only formula that sets the two
                    // apart.
                    txt+="n = R[0] % modval\r\n\r\n";
                    txt+="Näytettävä indeksi on 'n'.\r\n\r\n";
                    txt+="Ohjelman toimiessa siementavuja (B) päivitetään mm. hiiren liikkeiden avulla, vanha arvo "+
                        "xor'ataan uuden arvon kanssa:\r\n\r\n";
                    // The wrap by 128 matches the seed size stated at the start of the text, so
                    // index always stays inside B.
                    txt+="index=(index+1) % 128\r\n";
                    txt+="B[index]=B[index] xor uusi_mittaus\r\n\r\n";
                }
                else {
                    txt+="This is the cryptographical description of the random number generation.\r\n\r\n";
                    // The English block for type 0 tracks the Finnish one above paragraph by
                    // paragraph, except that it names the AES key. Keep the two in step when
                    // editing.
                    txt+="At program startup a seed B of 128 bytes is initialized with "+
                        "certain hashed values of processes and threads in the computer.\r\n\r\n";
                    txt+="When random bytes are needed the RandomNumberGenerator of the C# "+
                        "language is used to generate random 32 bytes A.\r\n\r\n";
                    txt+="A2=sha256(A)\r\n";
                    txt+="B2=sha256(B)\r\n";
                    txt+="C=A2 xor B2\r\n";
                    txt+="C2=sha256(C)\r\n\r\n";
                    txt+="After the calculation of C2 a new B is formed by calculating " +
                        "B_new=sha512(B_old), ie. the first 64 "+
                        "bytes of B_old are sha512 hashed to form the first 64 bytes of the B_new "+
                        "and the next 64 bytes of the B_old are sha512 hashed to form the next 64 bytes of the B_new.\r\n\r\n";
                    // Only the English text names C2 as the AES key. The Finnish counterpart above
                    // leaves the key out, so the two languages are not word-for-word equal.
                    txt+="Encryption algorithm AES with encrytion key C2 is used in counter mode to create list of 32 bit unsigned integer values.\r\n\r\n";
                    txt+="Let 'modval' be the number of words in the list used, the % operation is the modulo operation.\r\n";
                    txt+="Compute:\r\n";
                    txt+="z = 0xFFFFFFFF % modval\r\n";
                    txt+="maxval = 0xFFFFFFFF - z\r\n\r\n";
                    txt+="Those integer values created with AES in counter mode that are less than the 'maxval' are put into list R. "+
                         "Whenever a new diceware number or an index into a list of words is needed then compute:\r\n\r\n";
                    txt+="n= R[0] % modval\r\n\r\n";
                    txt+="Index 'n' is shown.\r\n\r\n";
                    txt+="During program run the seed (B) is updated during mouse movements etc. an old value is "+
                         "xored with a new measurement:\r\n\r\n";
                    txt+="index=(index+1) % 128\r\n";
                    txt+="B[index]=B[index] xor new_measurement\r\n\r\n";
                }
            }
            else if (m_type==1) { // diceware
                if (finnish) {
                    txt+="Tässä kuvataan satunnaislukugeneraattorin toiminta.\r\n\r\n";
                    txt+="Ohjelman alussa 128 siementavua B alustetaan tietokoneen " +
                        "prosessien ja säikeiden tiivistetyistä sen hetkisistä arvoista.\r\n\r\n";
                    txt+="Kun tarvitaan satunnaisia tavuja, niin C# kielen RandomNumberGenerator -kutsua "+
                        "käytetään luomaan 32 satunnaista tavua A.\r\n\r\n";
                    txt+="A2=sha256(A)\r\n";
                    txt+="B2=sha256(B)\r\n";
                    txt+="C=A2 xor B2\r\n";
                    txt+="C2=sha256(C)\r\n\r\n";
                    txt+="Kun C2 on laskettu, uusi B muodostetaan,  " +
                        "B_uusi=sha512(B_vanha), siten että ensimmäiset 64 "+
                        "tavua  B_vanha'sta tiivistetään sha512'lla ensimmäisiksi 64 tavuksi B_uutta "+
                        "ja seuraavat 64 tavua B_vanha'sta tiivistetään sha512'lla esuraaviksi 64 tavuiksi B_uutta.\r\n\r\n";
                    txt+="AES salausalgoritmia käytetään ns. 'counter' -moodissa luomaan lista 32 bittisiä positiivisia kokonaislukuja.\r\n\r\n";
                    txt+="Seuraavassa 'modval' on sanojen lukumäärä käsiteltävässä listassa ja % operaation on modulo operaatio.\r\n";
                    txt+="Laske:\r\n";
                    txt+="z = 0xFFFFFFFF % modval\r\n";
                    txt+="maxval = 0xFFFFFFFF - z\r\n\r\n";    
                    txt+="Ne AES'illa luodut luvut, jotka ovat pienempiä kuin 'maxval' laitetaan listaan R. "+
                         "Kun uusi diceware numero tai indeksi listaan tarvitaan, laske:\r\n\r\n";
                    txt+="n= R[i] % modval\r\n\r\n";
                    txt+="Tässä 'n' on indeksi listassa ja 'i' luodun sanan indeksi salalauseessa.\r\n\r\n";
                    txt+="Ohjelman toimiessa siementavuja (B) päivitetään mm. hiiren liikkeiden avulla, vanha arvo "+
                        "xor'ataan uuden arvon kanssa:\r\n\r\n";
                    txt+="index=(index+1) % 128\r\n";
                    txt+="B[index]=B[index] xor uusi_mittaus\r\n\r\n";
                }
                else {
                    txt+="This is the cryptographical description of the random number generation.\r\n\r\n";
                    txt+="At program startup a seed B of 128 bytes is initialized with "+
                        "certain hashed values of processes and threads in the computer.\r\n\r\n";
                    txt+="When random bytes are needed the RandomNumberGenerator of the C# "+
                        "language is used to generate random 32 bytes A.\r\n\r\n";
                    txt+="A2=sha256(A)\r\n";
                    txt+="B2=sha256(B)\r\n";
                    txt+="C=A2 xor B2\r\n";
                    txt+="C2=sha256(C)\r\n\r\n";
                    txt+="After the calculation of C2 a new B is formed by calculating " +
                        "B_new=sha512(B_old), ie. the first 64 "+
                        "bytes of B_old are sha512 hashed to form the first 64 bytes of the B_new "+
                        "and the next 64 bytes of the B_old are sha512 hashed to form the next 64 bytes of the B_new.\r\n\r\n";
                    txt+="Encryption algorithm AES with encrytion key C2 is used in counter mode to create list of 32 bit unsigned integer values.\r\n\r\n";
                    // Here modval is the count of diceware words. With the five digits 1 to 6
                    // described for type 3, a full list has 6^5 = 7776 entries, which gives the
                    // worked numbers above.
                    txt+="Let 'modval' be the number of diceware words in a list of words, the % operation is the modulo operation.\r\n";
                    txt+="Compute:\r\n";
                    txt+="z = 0xFFFFFFFF % modval\r\n";
                    txt+="maxval = 0xFFFFFFFF - z\r\n\r\n";
                    txt+="Those integer values created with AES in counter mode that are less than the 'maxval' are put into list R. "+
                         "Whenever a new word from a diceware list is wanted then compute:\r\n\r\n";
                    txt+="n= R[i] % modval\r\n\r\n";
                    txt+="The 'n' is the index in the word list and 'i' is the index of the created password word.\r\n\r\n";
                    txt+="During program run the seed (B) is updated during mouse movements etc. an old value is "+
                         "xored with a new measurement:\r\n\r\n";
                    txt+="index=(index+1) % 128\r\n";
                    txt+="B[index]=B[index] xor new_measurement\r\n\r\n";
                }
            }
            else if (m_type==2) {
                if (finnish) {
                    txt+="Tässä kuvataan satunnaislukugeneraattorin toiminta.\r\n\r\n";
                    txt+="Ohjelman alussa 128 siementavua B alustetaan tietokoneen " +
                        "prosessien ja säikeiden tiivistetyistä sen hetkisistä arvoista.\r\n\r\n";
                    txt+="Kun tarvitaan satunnaisia tavuja, niin C# kielen RandomNumberGenerator -kutsua "+
                        "käytetään luomaan 32 satunnaista tavua A.\r\n\r\n";
                    txt+="A2=sha256(A)\r\n";
                    txt+="B2=sha256(B)\r\n";
                    txt+="C=A2 xor B2\r\n";
                    txt+="C2=sha256(C)\r\n\r\n";
                    txt+="Kun C2 on laskettu, uusi B muodostetaan,  " +
                        "B_uusi=sha512(B_vanha), siten että ensimmäiset 64 "+
                        "tavua  B_vanha'sta tiivistetään sha512'lla ensimmäisiksi 64 tavuksi B_uutta "+
                        "ja seuraavat 64 tavua B_vanha'sta tiivistetään sha512'lla esuraaviksi 64 tavuiksi B_uutta.\r\n\r\n";
                    // The byte counts and security levels pair in order: 12 bytes is 96 bits, 16
                    // is 128 and 32 is 256, that is 8 bits per byte.
                    txt+="Näytettävä merkkijono on hex, base64 tai numeerinen esitysmuoto C2'sta, " +
                        "koostuen 12, 16 tai 32 tavusta vastaen turvallisuustasoja 2^96, 2^128 ja 2^256.\r\n\r\n";
                    txt+="Ohjelman toimiessa siementavuja (B) päivitetään mm. hiiren liikkeiden avulla, vanha arvo "+
                        "xor'ataan uuden arvon kanssa:\r\n\r\n";
                    txt+="index=(index+1) % 128\r\n";
                    txt+="B[index]=B[index] xor uusi_mittaus\r\n\r\n";
                }
                else {
                    txt+="This is the cryptographical description of the random number generation.\r\n\r\n";
                    txt+="At program startup a seed B of 128 bytes is initialized with "+
                        "certain hashed values of processes and threads in the computer.\r\n\r\n";
                    txt+="When random bytes are needed the RandomNumberGenerator of the C# "+
                        "language is used to generate random 32 bytes A.\r\n\r\n";
                    txt+="A2=sha256(A)\r\n";
                    txt+="B2=sha256(B)\r\n";
                    txt+="C=A2 xor B2\r\n";
                    txt+="C2=sha256(C)\r\n\r\n";
                    txt+="After the calculation of C2 a new B is formed by calculating " +
                        "B_new=sha512(B_old), ie. the first 64 "+
                        "bytes of B_old are sha512 hashed to form the first 64 bytes of the B_new "+
                        "and the next 64 bytes of the B_old are sha512 hashed to form the next 64 bytes of the B_new.\r\n\r\n";
                    txt+="The generated string is the hexadecimal, base64 or numeric representation of C2, " +
                        "consisting of 12, 16 or 32 bytes for the security levels 2^96, 2^128 and 2^256.\r\n\r\n";
                    txt+="During program run the seed (B) is updated during mouse movements etc. an old value is "+
                        "xored with a new measurement:\r\n\r\n";
                    txt+="index=(index+1) % 128\r\n";
                    txt+="B[index]=B[index] xor new_measurement\r\n\r\n";
                }
            }
            else if (m_type==3) { // word list
                if (finnish) {
                    txt+="Salalause luodaan valitsemalla satunnaisesti sanoja listasta. Diceware lista on tunnetussa Diceware -muodossa:\r\n\r\n";
                    txt+="11111 abc\r\n";
                    txt+="11112 abd\r\n\r\n";    
                    txt+="missä numero vasemmassa sarakkeessa koostuu 5 numerosta välillä 1-6 (kuten arpakuution numerot).\r\n\r\n";    
                    txt+="Jos käytetään luettavaa listaa, tulee sen sisältää vain sanat ilman numerosaraketta esim.:\r\n\r\n";
                    txt+="abc\r\n";
                    txt+="abd\r\n\r\n";
                    // This final sentence has no trailing line breaks, unlike the other
                    // paragraphs, so the text ends on it.
                    txt+="Kun lista luetaan, tarkastetaan ettei se sisällä samaa sanaa useampaa kertaa. " + 
                         "Oletetaan, että sana alkaa kirjaimella tai numerolla ja päättyy välilyöntiin (' ') tai rivinvaihtoon.";
                }
                else {
                    txt+="The passphrase is created by selecting words randomly from a list. The Diceware list is in the traditional " + 
                        "Diceware form:\r\n\r\n";
                    txt+="11111 abc\r\n";
                    txt+="11112 abd\r\n\r\n";    
                    txt+="where the number in the left column contains 5 digits each between 1-6.\r\n\r\n";    
                    txt+="If a readable list is used then it must contain only the words e.g.:\r\n\r\n";
                    txt+="abc\r\n";
                    txt+="abd\r\n\r\n";
                    txt+="When a list is read into the program it is checked that the list does not contain any duplicate words. " +
                        "It is assumed that a word starts with either a letter " + 
                         "or a digit and that it ends with a blank character or a line feed sequence.";                                         
                }
            }
            // One assignment of the finished string, so the box is updated in a single step rather
            // than after each append.
            textBox1.Text=txt;
            // Setting the selection length to zero keeps the freshly assigned text from appearing
            // highlighted.
            textBox1.SelectionLength=0;
        }

        private void button1_Click(object sender, EventArgs e) {
            // Close ends the dialog. If it was shown modally, the caller's ShowDialog returns at
            // this point.
            Close();
        }

        protected override void Dispose(bool disposing) {
            // Only a true disposing call releases components, and with it timer1. A finalizer call
            // skips managed objects.
            if (disposing && components!=null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events. Texts, sizes and positions come from the
        /// form's resource file through ApplyResources, so the layout is edited there and not in
        /// code.
        /// </summary>
        private void InitializeComponent() {
            components=new Container();
            ComponentResourceManager resources=new ComponentResourceManager(typeof(Form5));
            textBox1=new TextBox();
            timer1=new System.Windows.Forms.Timer(components);
            button1=new Button();
            SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(textBox1,"textBox1");
            textBox1.BackColor=SystemColors.Window;
            textBox1.Name="textBox1";
            textBox1.ReadOnly=true;
            // 
            // timer1
            // 
            timer1.Tick+=new EventHandler(timer1_Tick);
            // 
            // button1
            // 
            resources.ApplyResources(button1,"button1");
            button1.Name="button1";
            button1.UseVisualStyleBackColor=true;
            button1.Click+=new EventHandler(button1_Click);
            // 
            // Form5
            // 
            resources.ApplyResources(this,"$this");
            AutoScaleMode=AutoScaleMode.Font;
            Controls.Add(button1);
            Controls.Add(textBox1);
            MaximizeBox=false;
            MinimizeBox=false;
            Name="Form5";
            ShowIcon=false;
            Load+=new EventHandler(Form5_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
