/*
 * Resolves a worksheet's defined name to its cell range, then reads or writes one cell by a
 * 1-based offset from that range's top-left corner.
 */
using OfficeOpenXml;

namespace EPPlusTests
{
    public static class EPPlusExtensions
    {
        public static ExcelRange GetExcelRangeByName(this ExcelWorksheet worksheet, string name)
        {
            var nameEntry = worksheet.Names[name];
            return worksheet.Cells[nameEntry.Address];
        }

        public static T GetRelativeValue<T>(this ExcelRange range, int row, int column)
        {
            // For a range starting at B5, row 2 and column 1 map to row 5+2-1=6 and column
            // 2+1-1=2, which is B6.
            return range[range.Start.Row + row - 1, range.Start.Column + column - 1].GetValue<T>();
        }

        public static void SetRelativeValue<T>(this ExcelRange range, int row, int column, T value)
        {
            range[range.Start.Row + row - 1, range.Start.Column + column - 1].Value = value;
        }
    }
}
