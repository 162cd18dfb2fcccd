/*
 * Stand-in for NumericBox.NumericBox, an outside numeric text box (no package serves it). A TextBox for
 * amounts: it takes digits, one decimal separator and a leading minus, shows the value with two decimals
 * in the current culture ("0,00" under pt-BR) when it loses focus, and paints negative values in
 * NegativeNumberColor. The program reads and writes its Text.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace NumericBox
{
    public class NumericBox : TextBox
    {
        private Color corPositiva = SystemColors.WindowText;

        public Color NegativeNumberColor { get; set; } = Color.Red;

        public NumericBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string separador = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool aceita = char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)
                || (e.KeyChar.ToString() == separador && !Text.Contains(separador))
                || (e.KeyChar == '-' && SelectionStart == 0 && !Text.Contains("-"));
            e.Handled = !aceita;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            decimal valor;
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out valor))
                Text = valor.ToString("N2", CultureInfo.CurrentCulture);
            else if (Text.Trim() == "")
                Text = 0m.ToString("N2", CultureInfo.CurrentCulture);
            base.OnLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            decimal valor;
            bool negativo = decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out valor) && valor < 0;
            if (!negativo && ForeColor != NegativeNumberColor)
                corPositiva = ForeColor;
            ForeColor = negativo ? NegativeNumberColor : corPositiva;
            base.OnTextChanged(e);
        }
    }
}
