/*
 * Edits one profile in a user control. P2C copies a Data.Profile into the text boxes, Check parses
 * and validates the text, and C2P writes the parsed values back into a profile. C2P converts
 * without guarding, so a caller runs Check first and calls C2P only when it returns true. Error
 * messages come from locRM and are shown beside the offending box through the error provider.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace FridgeLog
{
    public partial class ucProfile : UserControl
    {
        /// <summary>
        /// Source of the localized error strings that Check reads, so it has to be assigned before
        /// Check runs.
        /// </summary>
        public ResourceManager locRM;

        public ucProfile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the profile into the boxes. A non-empty name marks an existing profile, so its
        /// name box is locked against edits. Numbers are written with ToString in the current
        /// culture, the same culture Convert uses to read them back.
        /// </summary>
        public void P2C(Data.Profile P)
        {
            tbName.Text = P.Name;
            if (P.Name.Length != 0)
                tbName.Enabled = false;
            tbLabel.Text = P.Label;
            tbRate.Text = P.Rate.ToString();
            tbSample.Text = P.Sample.ToString();
            tbAMin.Text = P.AbsoluteMin.ToString();
            tbMin.Text = P.Min.ToString();
            tbMax.Text = P.Max.ToString();
            tbAMax.Text = P.AbsoluteMax.ToString();
            tbEnergy.Text = P.ActivationEnergy.ToString();
            tbHMin.Text = P.HMin.ToString();
            tbHMax.Text = P.HMax.ToString();
            tbMaxHyst.Text = P.MaxHyst.ToString();
            tbMinHyst.Text = P.MinHyst.ToString();
            tbHMaxHyst.Text = P.HMaxHyst.ToString();
            tbHMinHyst.Text = P.HMinHyst.ToString();
        }

        public void C2P(Data.Profile P)
        {
            P.Name = tbName.Text;
            P.Label = tbLabel.Text;
            P.Rate = Convert.ToInt16(tbRate.Text);
            P.Sample = Convert.ToInt16(tbSample.Text);
            P.AbsoluteMin = Convert.ToDouble(tbAMin.Text);
            P.Min = Convert.ToDouble(tbMin.Text);
            P.Max = Convert.ToDouble(tbMax.Text);
            P.AbsoluteMax = Convert.ToDouble(tbAMax.Text);
            P.ActivationEnergy = Convert.ToDouble(tbEnergy.Text);
            P.HMax = Convert.ToDouble(tbHMax.Text);
            P.HMin = Convert.ToDouble(tbHMin.Text);
            P.MaxHyst = Convert.ToDouble(tbMaxHyst.Text);
            P.MinHyst = Convert.ToDouble(tbMinHyst.Text);
            P.HMaxHyst = Convert.ToDouble(tbHMaxHyst.Text);
            P.HMinHyst = Convert.ToDouble(tbHMinHyst.Text);
        }

        /// <summary>
        /// Validates the fields in a fixed order and stops at the first failure, so at most one
        /// error mark shows at a time. Marks from an earlier call are cleared first. Hysteresis
        /// values only have to parse; the range checks at the end compare the other limits.
        /// </summary>
        public Boolean Check()
        {
            double absMin, min, max, absMax, energy, hMax, hMin, minHyst, maxHyst, hMaxHyst, hMinHyst;
            epError.Clear();
            // The name is rejected if it contains '~', is longer than 20 characters, or fails
            // Data.NameCheck; all three cases show the same message.
            if (tbName.Text.IndexOf('~') != -1)
            {
                epError.SetError(tbName, locRM.GetString("strProfileNameNotValid"));
                return false;
            }
            if (tbName.Text.Length > 20)
            {
                epError.SetError(tbName, locRM.GetString("strProfileNameNotValid"));
                return false;
            }
            if (!Data.NameCheck(tbName.Text))
            {
                epError.SetError(tbName, locRM.GetString("strProfileNameNotValid"));
                return false;
            }
            try
            {
                // Rate must fit a 16-bit integer and be positive: "0" parses but fails the test,
                // while "40000" or "1.5" throws and lands in the catch.
                double value = Convert.ToInt16(tbRate.Text);
                if (value <= 0)
                {
                    epError.SetError(tbRate, locRM.GetString("strRateNotValid"));
                    return false;
                }
            }
            catch (Exception ex)
            {
                epError.SetError(tbRate, locRM.GetString("strRateNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                // Sample is held to 1..255, so e.g. "256" parses but is refused here.
                double value = Convert.ToInt16(tbSample.Text);
                if (value <= 0 || value > 255)
                {
                    epError.SetError(tbSample, locRM.GetString("strRateNotValid"));
                    return false;
                }
            }
            catch (Exception ex)
            {
                epError.SetError(tbSample, locRM.GetString("strRateNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                // Each remaining field only has to parse as a double in the current culture; an
                // empty box throws FormatException and is reported on that box.
                energy = Convert.ToDouble(tbEnergy.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbEnergy, locRM.GetString("strActivationEnergyNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                absMin = Convert.ToDouble(tbAMin.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbAMin, locRM.GetString("strAbsMinNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                minHyst = Convert.ToDouble(tbMinHyst.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbMinHyst, locRM.GetString("strAbsMinNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                min = Convert.ToDouble(tbMin.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbMin, locRM.GetString("strMinNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                absMax = Convert.ToDouble(tbAMax.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbAMax, locRM.GetString("strAbsMaxNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                maxHyst = Convert.ToDouble(tbMaxHyst.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbMaxHyst, locRM.GetString("strAbsMaxNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                max = Convert.ToDouble(tbMax.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbMax, locRM.GetString("strMaxNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                hMin = Convert.ToDouble(tbHMin.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbHMin, locRM.GetString("strMinNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                hMinHyst = Convert.ToDouble(tbHMinHyst.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbHMinHyst, locRM.GetString("strMinNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }


            try
            {
                hMax = Convert.ToDouble(tbHMax.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbHMax, locRM.GetString("strMaxNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            try
            {
                hMaxHyst = Convert.ToDouble(tbHMaxHyst.Text);
            }
            catch (Exception ex)
            {
                epError.SetError(tbHMaxHyst, locRM.GetString("strMaxNotValid"));
                Console.WriteLine(ex.Message);
                return false;
            }

            // hMin may not exceed hMax, and the temperature limits must nest as absMin <= min <=
            // max <= absMax. For example absMin -5, min 2, max 8, absMax 10 passes, while min 9
            // with max 8 fails at the last test.
            if (hMin > hMax)
            {
                epError.SetError(tbHMin, locRM.GetString("strMinOverMax"));
                return false;
            }

            if (min < absMin)
            {
                epError.SetError(tbMin, locRM.GetString("strMinAboveAbsMax"));
                return false;
            }
            if (max > absMax)
            {
                epError.SetError(tbMax, locRM.GetString("strMaxOverAbsMax"));
                return false;
            }
            if (min > max)
            {
                epError.SetError(tbMin, locRM.GetString("strMinOverMax"));
                return false;
            }

            return true;
        }
    }
}
