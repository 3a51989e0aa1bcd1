/*
 * Tests the LCD control's line layout and its bouncing scroll of overlong lines. The private
 * fields Lines, LineOffsets and chrWidth are read through reflection. timScrollTimer_Tick is
 * called directly, so each scroll step happens only when the test asks for it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LCDDotMatrix;
using Xunit;

namespace JukeBox.Tests
{
    public class LCDTests
    {
        static T Field<T>(LCD lcd, string name)
        {
            return (T)typeof(LCD).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lcd);
        }

        static void Tick(LCD lcd)
        {
            typeof(LCD).GetMethod("timScrollTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lcd, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void TextIsSplitIntoLinesPaddedToRowsAndColumns()
        {
            LCD lcd = new LCD();
            lcd.DisplayRowCount = 3;
            lcd.DisplayColCount = 5;
            lcd.DisplayText = "ab\nlonger line";
            List<string> lines = Field<List<string>>(lcd, "Lines");
            // The short line and the missing third row are padded with spaces to 5 columns, while
            // the line longer than 5 columns is kept whole, not cut.
            Assert.Equal(new[] { "ab   ", "longer line", "     " }, lines.ToArray());
        }

        static Scroll LongLine(LCD lcd, int pause)
        {
            // Auto sizing and InitializeDisplay come before the row and column counts are set.
            lcd.AutoSizeDisplay = true;
            lcd.InitializeDisplay();
            lcd.DisplayRowCount = 1;
            lcd.DisplayColCount = 4;
            lcd.BouncePause = pause;
            lcd.DisplayText = "abcde";
            return Field<List<Scroll>>(lcd, "LineOffsets")[0];
        }

        [Fact]
        public void LongLineBouncesBetweenBothEnds()
        {
            LCD lcd = new LCD();
            Scroll s = LongLine(lcd, 0);
            // The first tick is expected to move the offset by one dot width plus one.
            int step = lcd.PixelSize.Width + 1;
            int end = Field<int>(lcd, "chrWidth");

            Tick(lcd);
            Assert.Equal(ScrollDirection.right, s.Direction);
            Assert.Equal(step, s.Offset);
            // chrWidth serves as the far end, and ticking stops once the offset reaches it.
            while (s.Offset < end)
                Tick(lcd);
            int far = s.Offset;
            Tick(lcd);
            Assert.Equal(ScrollDirection.left, s.Direction);
            // The first tick past the far end turns the line round and moves it back one step.
            Assert.Equal(far - step, s.Offset);
            while (s.Direction == ScrollDirection.left)
                Tick(lcd);
            // Ticking until the direction flips again leaves the offset within one step of the
            // start.
            Assert.True(s.Offset > 0 && s.Offset <= step);
        }

        [Fact]
        public void LineHoldsAtAnEndDuringTheBouncePause()
        {
            LCD lcd = new LCD();
            Scroll s = LongLine(lcd, 60);
            // With a bounce pause of 60, two ticks move nothing: the line still waits at offset 0.
            Tick(lcd);
            Tick(lcd);
            Assert.Equal(ScrollDirection.right, s.Direction);
            Assert.Equal(0, s.Offset);
        }
    }
}
