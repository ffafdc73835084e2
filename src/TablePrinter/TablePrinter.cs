/*
 * Draws a grid of text cells on one printed page, using delegates that supply each cell's text,
 * width and height. Print stores the top-left corner and draws row 0 as a header, white text on
 * black. It then draws rows 1 to Rows-1 below the header. Every row takes the height of cell (0,0)
 * and every column the width reported for row 0, so all rows line up under the header.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace TablePrinter
{
    class TablePrinter
    {
        private PrintPageEventArgs PPEA;
        private GetItemDelegate GetItem;
        private GetItemWidthDelegate GetItemWidth;
        private GetItemHeightDelegate GetItemHeight;
        private int Rows;
        private int Columns;
        private int Left;
        private int Top;

        public TablePrinter(PrintPageEventArgs PPEA, GetItemDelegate GetItem, GetItemWidthDelegate GetItemWidth, GetItemHeightDelegate GetItemHeight, int Rows, int Columns)
        {
            this.PPEA = PPEA;
            this.GetItem = GetItem;
            this.GetItemWidth = GetItemWidth;
            this.GetItemHeight = GetItemHeight;
            this.Rows = Rows;
            this.Columns = Columns;
        }

        private void DrawTitle()
        {
            string Item;
            int Width;
            int Height;
            int x = Left;
            Graphics g = PPEA.Graphics;

            StringFormat SF = new StringFormat();
            SF.LineAlignment = StringAlignment.Center;
            SF.Alignment = StringAlignment.Center;

            Height = GetItemHeight(PPEA, 0, 0);
            // Font size in pixels equals the row height; body rows use 2 pixels less so their text
            // fits inside the cell border.
            Font F = new Font("Arial", Height, GraphicsUnit.Pixel); // pixel coordinate

            for (int j = 0; j < Columns; j++)
            {
                Item = GetItem(0, j);
                Width = GetItemWidth(PPEA, 0, j);
                g.FillRectangle(Brushes.Black, new Rectangle(x, Top, Width, Height));
                g.DrawRectangle(Pens.Gray, new Rectangle(x, Top, Width, Height));
                g.DrawString(Item, F, Brushes.White, new RectangleF(x, Top, Width, Height), SF);
                x += Width;
            }

            // Font and format are disposed after the loop; the Brushes and Pens members are shared
            // system objects and are not disposed.
            F.Dispose();
            SF.Dispose();
        }

        private void DrawRow(int Row)
        {
            string Item;
            int Width;
            int Height = GetItemHeight(PPEA, 0, 0);
            int x = Left;
            // Row r starts r row heights below Top: with height 20 and Top 100, row 3 is drawn at
            // y=160, and row 0 is the header's place.
            int y = Top + Height * Row;
            Graphics g = PPEA.Graphics;

            StringFormat SF = new StringFormat();
            SF.LineAlignment = StringAlignment.Center;
            SF.Alignment = StringAlignment.Near;

            Font F = new Font("Arial", Height - 2, GraphicsUnit.Pixel); // pixel coordinate

            for (int k = 0; k < Columns; k++)
            {
                Item = GetItem(Row, k);
                // Widths are always asked for row 0, so every row keeps the header's column
                // widths.
                Width = GetItemWidth(PPEA, 0, k);
                g.DrawRectangle(Pens.Black, new Rectangle(x, y, Width, Height));
                g.DrawString(Item, F, Brushes.Black, new RectangleF(x, y, Width, Height), SF);
                x += Width;
            }

            F.Dispose();
            SF.Dispose();
        }

        public void Print(int Left, int Top)
        {
            this.Left = Left;
            this.Top = Top;

            DrawTitle();

            // Starts at 1 because row 0 was drawn as the header; Rows counts the header too, so
            // Rows = 1 prints only the header.
            for (int j = 1; j < Rows; j++)
                DrawRow(j);
        }
    }
}
