using System;
using System.Windows.Forms;

class formFunctions
{
    //Selects all the text of a box so that it can be typed again
    public static void selectAllText(TextBox theTextBox)
    {
        theTextBox.Focus();
        theTextBox.SelectAll();
    }
}
