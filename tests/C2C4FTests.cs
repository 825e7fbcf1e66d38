/*
 * Checks chara2code's spaced hex text and chara2byte's bytes for the same input, each returned
 * with the characters that have no code.
 */
using Charactor_to_code_for_SRWF;
using Xunit;

namespace Tests
{
    public class C2C4FTests
    {
        C2C4F c2c = new C2C4F();

        [Fact]
        public void Table0GivesOneByte_LaterTablesTwo_AndHalfWidthFallsBackToFullWidth()
        {
            // あ has one byte, 41; 甲 two, EC 01; half-width A and 5 take full-width codes 16 and
            // 35.
            Assert.Equal(new[] { "41 EC01 16 35 ", "" }, c2c.chara2code("あ甲A5"));
            Assert.Equal(new object[] { new byte[] { 0x41, 0xEC, 0x01, 0x16, 0x35 }, "" }, c2c.chara2byte("あ甲A5"));
        }

        [Fact]
        public void LineBreakGivesF6_BackslashFF_AndEachEndsALineOfTheCodeText()
        {
            Assert.Equal("41 F6\r\nFF\r\n41 ", c2c.chara2code("あ\n\\あ")[0]);
            Assert.Equal(new byte[] { 0x41, 0xF6, 0xFF, 0x41 }, c2c.chara2byte("あ\n\\あ")[0]);
        }

        [Fact]
        public void CharactersInNoTableAreListed()
        {
            Assert.Equal(new[] { "41 ", "'x','x'," }, c2c.chara2code("xあx"));
            Assert.Equal(new object[] { new byte[] { 0x41 }, "xx" }, c2c.chara2byte("xあx"));
        }
    }
}
