using System.Reflection;
using System.Runtime.Serialization;
using Qualevel.Common;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>
    /// Rules of Qualevel.Common that the jobs rest on.
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// Update.exe reads the registry values the activation form writes with Utils.Enlock,
        /// through its own private Unlock.
        /// </summary>
        [Fact]
        public void UpdateReadsWhatEnlockWrites()
        {
            // Created without running its constructor, so only Unlock's own code runs.
            object up = FormatterServices.GetUninitializedObject(typeof(Update.upcenter));
            MethodInfo unlock = typeof(Update.upcenter).GetMethod("Unlock", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string value in new[] { "127.0.0.1,1433", "数据库", "q_" })
            {
                string locked = Utils.Enlock(value);
                Assert.NotEqual(value, locked);
                Assert.Equal(value, unlock.Invoke(up, new object[] { locked }));
                Assert.Equal(value, Utils.Unlock(locked));
            }
            // Text that Enlock did not produce unlocks to null.
            Assert.Null(Utils.Unlock("not locked"));
        }

        [Fact]
        public void EncryptRoundTripsAndPlainTextDecryptsToEmpty()
        {
            string date = Utils.GetDateTime();
            string locked = Utils.Encrypt(date);
            // Encrypt is deterministic: the same input always gives the same output.
            Assert.Equal(locked, Utils.Encrypt(date));
            // The output has no ',' or '[', which SplitString texts use as separators, and no '<',
            // which would break XML.
            Assert.DoesNotContain(",", locked);
            Assert.DoesNotContain("[", locked);
            Assert.DoesNotContain("<", locked);
            Assert.Equal(date, Utils.Decrypt(locked));
            Assert.Equal("张三 13800000000", Utils.Decrypt(Utils.Encrypt("张三 13800000000")));
            // Input that Encrypt did not produce decrypts to null or empty rather than throwing.
            Assert.True(string.IsNullOrEmpty(Utils.Decrypt("12")));
            Assert.True(string.IsNullOrEmpty(Utils.Decrypt("sfwb")));
            Assert.True(string.IsNullOrEmpty(Utils.Decrypt("中文")));
        }

        [Fact]
        public void MathsTakesTheNumberOutOfNames()
        {
            Assert.Equal(12, Utils.Maths("adm12"));
            Assert.Equal(0, Utils.Maths(""));
            Assert.Equal(0, Utils.Maths(null));
            Assert.Equal(7, Utils.Maths("7"));
        }

        [Fact]
        public void SplitStringBehavesAsUpdatesTwin()
        {
            object up = FormatterServices.GetUninitializedObject(typeof(Update.upcenter));
            MethodInfo split = typeof(Update.upcenter).GetMethod("SplitString", BindingFlags.NonPublic | BindingFlags.Instance);
            // Covers an empty text, an empty field between separators, and a multi-character
            // separator against Update's copy.
            foreach (string text in new[] { "a,b,,c", "abc", "", "x[logdate]y[logdate]" })
                foreach (string sep in new[] { ",", "[logdate]" })
                    Assert.Equal((string[])split.Invoke(up, new object[] { text, sep }), Utils.SplitString(text, sep));
        }

        /// <summary>
        /// The sync finds its history marker by the text the cache gives back for a DateTime, and
        /// the same text goes to SQL as a datetime.
        /// </summary>
        [Fact]
        public void GetDateTimeIsTheCachesTextForThatTime()
        {
            string now = Utils.GetDateTime();
            System.DateTime parsed = System.DateTime.Parse(now);
            // The round trip holds only if GetDateTime's text is in the current culture's format
            // and has no fractional seconds.
            Assert.Equal(now, parsed.ToString());
        }
    }
}
