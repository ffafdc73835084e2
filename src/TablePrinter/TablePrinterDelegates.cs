/*
 * Callbacks a table printer uses to fetch cell text and to measure a cell's width and height on
 * the current page.
 */
using System.Drawing.Printing;

namespace TablePrinter
{
    public delegate string GetItemDelegate(int Row, int Column);
    public delegate int GetItemWidthDelegate(System.Drawing.Printing.PrintPageEventArgs e, int Row, int Column);
    public delegate int GetItemHeightDelegate(System.Drawing.Printing.PrintPageEventArgs e, int Row, int Column);
}
