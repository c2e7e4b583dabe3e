/*
 * Checks that EPPlus's workbook calculation fills named result ranges correctly in macro-enabled
 * workbooks opened by a path relative to the working directory. Every test calls Calculate before
 * it reads results, and the write test changes an input before Calculate so the recalculated value
 * reflects it. Cells are reached through the extension helpers, which index a named range from 1.
 */
using OfficeOpenXml;
using System;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static EPPlusTests.EPPlusExtensions;

namespace EPPlusTests
{
    [TestClass]
    public class CalculationTests
    {
        [TestMethod]
        public void TestReadAfterCalculate1()
        {
            var fi = new FileInfo("../../CalcTest.xlsm");
            using var package = new ExcelPackage(fi);
            package.Workbook.Calculate();

            var sheet = package.Workbook.Worksheets["Sheet1"];

            // The bound comes from the Index range's row count, so i runs from 1 to n; for i=3 the
            // test expects Index 3 and Result 6.
            for (int i = 1; i <= sheet.GetExcelRangeByName("Index").Rows; i++)
            {
                Assert.AreEqual(i, sheet.GetExcelRangeByName("Index").GetRelativeValue<Double>(i, 1));
                Assert.AreEqual(i * 2, sheet.GetExcelRangeByName("Result").GetRelativeValue<Double>(i, 1));
            }
        }

        [TestMethod]
        public void TestReadAfterCalculate2()
        {
            var fi = new FileInfo("../../CalcTest2.xlsm");
            using var package = new ExcelPackage(fi);
            package.Workbook.Calculate();

            var sheet = package.Workbook.Worksheets["Sheet1"];

            for (int i = 1; i <= sheet.GetExcelRangeByName("Index").Rows; i++)
            {
                Assert.AreEqual(i, sheet.GetExcelRangeByName("Index").GetRelativeValue<Double>(i, 1));
                Assert.AreEqual(i * 2, sheet.GetExcelRangeByName("Result").GetRelativeValue<Double>(i, 1));
            }
        }

        [TestMethod]
        public void TestWriteBeforeCalculate()
        {
            var fi = new FileInfo("../../CalcTest2.xlsm");
            using var package = new ExcelPackage(fi);

            var sheet = package.Workbook.Worksheets["Sheet1"];

            // Sets row 2 of Index to 10, so recalculation should double it to 20, while row 3
            // keeps its original value and doubles to 6.
            sheet.GetExcelRangeByName("Index").SetRelativeValue(2, 1, 10);
            package.Workbook.Calculate();

            Assert.AreEqual(20, sheet.GetExcelRangeByName("Result").GetRelativeValue<Double>(2, 1));
            Assert.AreEqual(6, sheet.GetExcelRangeByName("Result").GetRelativeValue<Double>(3, 1));
        }
    }
}
