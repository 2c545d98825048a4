/*
 * Exercises the toolkit's string encryption and its enum description helpers through their
 * extension calls. Seat gives its members descriptions and Order values that differ from their
 * declared order, so the ordered and unordered list helpers give different results.
 */
using System.Security.Cryptography;
using System.Threading.Tasks;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;
using SolvaNex.Toolkit.Core.Utilities;
using Xunit;

namespace BathCheck.Tests
{
    /// <summary>
    /// The toolkit's own public calls, as its callers use them.
    /// </summary>
    public class ToolkitTests
    {
        /// <summary>
        /// Declared as A, B, C, the members carry Third, First, Second, with Order values 3, 1, 2.
        /// </summary>
        enum Seat
        {
            [Description("Third"), Order(3)] A,
            [Description("First"), Order(1)] B,
            [Description("Second"), Order(2)] C
        }

        [Fact]
        public async Task EncryptThenDecryptGivesTheTextBackOnlyWithItsKey()
        {
            var encrypted = await "client details".Encrypt("key one");

            Assert.DoesNotContain("client details", encrypted);
            Assert.Equal("client details", await encrypted.Decrypt("key one"));

            try
            {
                // With another key, the test passes if the text differs or if a
                // CryptographicException is thrown.
                Assert.NotEqual("client details", await encrypted.Decrypt("key two"));
            }
            catch (CryptographicException)
            {
                // A wrong key usually breaks the padding, which is a refusal too.
            }
        }

        [Fact]
        public void EnumHelpersListDescriptionsInTheirOrder()
        {
            // Sorted by Order, B(1), C(2), A(3) gives First, Second, Third. Without it, the
            // declared order gives Third, First, Second.
            Assert.Equal(new[] { "First", "Second", "Third" }, EnumExtensions.GetListOfEnumValuesWithOrder<Seat>());
            Assert.Equal(new[] { "Third", "First", "Second" }, EnumExtensions.GetListOfEnumValues<Seat>());
            // The description "Second" maps back to C.
            Assert.Equal(Seat.C, EnumExtensions.GetEnumFromDescription<Seat>("Second"));
        }
    }
}
