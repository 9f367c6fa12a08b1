/*
 * Sets the colors, borders and default row cell style of a DataGridView. One method takes every
 * value from the caller; the other writes a fixed set of values. Both change the grid in place and
 * catch nothing, so an exception from any property setter reaches the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IxroRix.Design
{
    public class IxroRixDataGridView
    {
        /// <summary>
        /// There is no null check, so a null grid throws. The cell values go into
        /// RowsDefaultCellStyle and so reach every row.
        /// </summary>
        public static void setDataGridViewDesign(DataGridView theDataGridView,
            Color theGridColor,
            Color theBackgroundColor,
            BorderStyle theBorderStyle,
            DataGridViewHeaderBorderStyle theColumnHeaderBorderStyle,
            DataGridViewHeaderBorderStyle theRowHeaderBorderStyle,
            Color theCellBackColor,
            Color theCellForeColor,
            DataGridViewContentAlignment theCellAligment,
            DataGridViewTriState theWrapMode,
            Font theCellFont,
            Color theCellSelectionForeColor,
            Color theCellSelectionBackColor )

        {
            theDataGridView.GridColor = theGridColor;
            theDataGridView.BackgroundColor = theBackgroundColor;
            theDataGridView.BorderStyle = theBorderStyle;
            theDataGridView.ColumnHeadersBorderStyle = theColumnHeaderBorderStyle;
            theDataGridView.RowHeadersBorderStyle = theRowHeaderBorderStyle;

            // RowsDefaultCellStyle ranks below styles set on an individual row or cell and below
            // AlternatingRowsDefaultCellStyle, so those still win where they are set.
            theDataGridView.RowsDefaultCellStyle.BackColor = theCellBackColor;
            theDataGridView.RowsDefaultCellStyle.Alignment = theCellAligment;
            theDataGridView.RowsDefaultCellStyle.WrapMode = theWrapMode;
            theDataGridView.RowsDefaultCellStyle.Font = theCellFont;
            theDataGridView.RowsDefaultCellStyle.ForeColor = theCellForeColor;
            theDataGridView.RowsDefaultCellStyle.SelectionForeColor = theCellSelectionForeColor;
            theDataGridView.RowsDefaultCellStyle.SelectionBackColor = theCellSelectionBackColor;
        }


        /// <summary>
        /// Writes fixed values for borders, back colors, alignment and selection only; the cell
        /// font, fore color and wrap mode are left as they are, so a grid styled first with
        /// setDataGridViewDesign keeps those three.
        /// </summary>
        public static void setIxroRixDataGridViewDesign(DataGridView theDataGridView)
        {
            theDataGridView.GridColor = Color.FromArgb(255, 231, 139);
            theDataGridView.BackgroundColor = Color.White;
            theDataGridView.BorderStyle = BorderStyle.FixedSingle;
            theDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            theDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            theDataGridView.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            theDataGridView.RowsDefaultCellStyle.BackColor = Color.White;
            // Selected cells get the 255,156,0 fill used for highlighted menu items, with white
            // text.
            theDataGridView.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 156, 0);
            theDataGridView.RowsDefaultCellStyle.SelectionForeColor = Color.White;
        }
    }
}
