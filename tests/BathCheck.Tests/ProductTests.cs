/*
 * These tests drive the app through text commands such as "tap" and "tab" and read back the screen
 * as text. On that screen, tappable targets are lines of the form "[n] text" and images appear as
 * "(image name)". They cover the product range, the detail tabs, the enlarged drawing, the videos,
 * the cushion matrix PDFs, the range opened with a back button, and the petite kits. Some checks
 * go past the text and inspect the top page's element tree on the UI thread through Shown and All,
 * to see text formatting and which tab button is highlighted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BathCheck.Forms.Services;
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.ViewModels.Products;
using TinyIoC;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace BathCheck.Tests
{
    /// <summary>
    /// The product range, a product's details, its enlarged drawing and videos, and the cushion
    /// matrix.
    /// </summary>
    public class ProductTests
    {
        [Fact]
        public void RangeListsTheProductsAndATapOpensItsDetails()
        {
            // Phones.Start gives each test a fresh app and device folder, and the using
            // declaration disposes the phone when the test ends.
            using var phone = Phones.Start();

            // Do returns the screen text after the command. Each product must appear as a whole
            // row ending in its chevron and a line break, so a name found inside another row's
            // text does not count.
            var screen = phone.Do($"tap {AppText.HomePageProductSpecs}");
            foreach (var product in new[] { AppText.SB1, AppText.SB2, AppText.SB2T, AppText.SB6c, AppText.SB6c22, AppText.SB6c26, AppText.SB3T, AppText.SB6w, AppText.SB7e, AppText.P1, AppText.P2, AppText.CushionMatrix })
            {
                Assert.Contains($" {product} (image chevronright)\n", screen);
            }

            // Tapping a row opens that product's details, showing its name and its description.
            screen = phone.Do($"tap {AppText.SB2}");
            Assert.Contains(AppText.SB2, screen);
            // Plain strips the tags from the description, because the details label shows it
            // without markup.
            Assert.Contains(Plain(AppText.SB2About), screen);
            // The page view is confirmed by waiting for its "[analytics]" entry, which names the
            // product by its display code.
            phone.WaitFor("[analytics] Product Details of SB-2");
        }

        [Fact]
        public void DetailsTabsSwitchWhatIsShownAndTheHighlightAndBackReturns()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageProductSpecs}");

            var screen = phone.Do($"tap {AppText.SB1}");
            Assert.Contains("(image sb1two)", screen);
            Assert.Contains(Plain(AppText.SB1About), screen);
            // "Suitable for" is expected only on the petite kits, which
            // PetiteKitsShowThePetiteImagesAndWhatTheyFit checks.
            Assert.DoesNotContain("Suitable for", screen);
            // The description is shown with its bold code, not as flat text.
            Assert.True(phone.OnUi(() => Shown(phone).OfType<Label>().Any(l => l.FormattedText?.ToString() == Plain(AppText.SB1About)
                && l.FormattedText.Spans.Any(s => s.FontAttributes == FontAttributes.Bold))));
            // Highlighted joins the text of every button drawn in the brand colour, so getting
            // exactly "About" means one tab button is highlighted and it is that one.
            Assert.Equal("About", Highlighted(phone));

            screen = phone.Do("tap Videos");
            Assert.Contains("Overview", screen);
            // The About text is gone once Videos is chosen, so each tab replaces the content
            // instead of adding to it.
            Assert.DoesNotContain(Plain(AppText.SB1About), screen);
            Assert.Equal("Videos", Highlighted(phone));

            screen = phone.Do("tap Dimensions");
            // The "] " before the image shows the drawing is itself a tap target, which the
            // enlargement test relies on.
            Assert.Contains("] (image sb1dimensionsone)", screen);
            // Html is used here instead of Plain, because the dimensions are shown in an HTML
            // label where tags become spaces.
            Assert.Contains(Html(AppText.SB1Dimensions), screen);
            Assert.Equal("Dimensions", Highlighted(phone));
            // Inches swaps both the drawing, from dimensionsone to dimensionstwo, and the text, to
            // its imperial version.
            screen = phone.Do($"tap {AppText.Inches}");
            Assert.Contains("] (image sb1dimensionstwo)", screen);
            Assert.Contains(Html(AppText.SB1DimensionsImperial), screen);
            screen = phone.Do($"tap {AppText.Millimetres}");
            Assert.Contains(Html(AppText.SB1Dimensions), screen);

            screen = phone.Do("tap Accessories");
            // Every accessory group defined for SB1 must be named somewhere on the tab.
            Assert.All(BathCheck.Utilities.Accessories.SB1Accessories, group => Assert.Contains(group.Name, screen));
            Assert.Equal("Accessories", Highlighted(phone));

            screen = phone.Do($"tap {AppText.Back}");
            Assert.Contains(AppText.ProductRangeHeading, screen);
        }

        [Fact]
        public void TappingTheDrawingEnlargesItUntilClosed()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageProductSpecs}");
            phone.Do($"tap {AppText.SB2}");
            phone.Do("tap Dimensions");

            // The drawing is tapped by its image name. The enlarged view has no "tabs:" line, so
            // it covers the tab bar.
            var screen = phone.Do("tap sb2dimensionsone");
            Assert.Contains("(image sb2dimensionsone)", screen);
            Assert.DoesNotContain("tabs:", screen);
            phone.WaitFor("[analytics] Image View of sb2dimensionsone");

            screen = phone.Do("tap Close");
            Assert.Contains(AppText.SB2, screen);
            // After Close, the Dimensions drawing is still there as a tap target.
            Assert.Contains("] (image sb2dimensionsone)", screen);
        }

        [Fact]
        public void EachVideoShowsItsNameAndATapOpensItsLink()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageProductSpecs}");
            phone.Do($"tap {AppText.SB7e}");

            var screen = phone.Do("tap Videos");
            // The videos are read from the top page's view model, so the test checks the very
            // names and links the page binds to. SB7e has two of them.
            var videos = phone.OnUi(() => ((ProductDetailsViewModel)Phone.Screen.TopPage(out _).BindingContext).Videos);
            Assert.Equal(2, videos.Count);
            foreach (var video in videos)
            {
                Assert.Contains(video.Name, screen);
                // Each thumbnail is tapped by its image name, and its link must then show as a
                // "[browser]" entry.
                phone.Do($"tap {video.Image}");
                phone.WaitFor($"[browser] {video.Link}");
            }
        }

        [Fact]
        public void CushionMatrixShowsTheCopiedPdfOfTheUnitAndSwitchesIt()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageProductSpecs}");

            var screen = phone.Do($"tap {AppText.CushionMatrix}");
            // The screen shows the path of the PDF in the cache folder, followed by ")". The
            // file's bytes must equal the resource embedded in the app's assembly.
            var metric = Path.Combine(FileSystem.CacheDirectory, "CushionMatrixMetric.pdf");
            Assert.Contains($"{metric})", screen);
            Assert.Equal(Embedded("CushionMatrixMetric.pdf"), File.ReadAllBytes(metric));

            // Inches switches to a second PDF, which is copied and checked the same way.
            screen = phone.Do($"tap {AppText.Inches}");
            var inches = Path.Combine(FileSystem.CacheDirectory, "CushionMatrixInches.pdf");
            Assert.Contains($"{inches})", screen);
            Assert.Equal(Embedded("CushionMatrixInches.pdf"), File.ReadAllBytes(inches));

            screen = phone.Do("tap Close");
            Assert.Contains(AppText.ProductRangeHeading, screen);
        }

        [Fact]
        public void RangeWithABackButtonListsOnlyTheMiddleSixAndGoesBack()
        {
            using var phone = Phones.Start();
            // The wizard is opened first, so the back button has a page to return to.
            phone.Do($"tap {AppText.HomePageBathroomWizard}");

            // The range opened with true, as a page that offers a way back opens it.
            phone.OnUi(() => TinyIoCContainer.Current.Resolve<INavigationService>().NavigateToPageAsync("product-range", true));
            var screen = phone.WaitFor(AppText.ProductRangeHeading);
            // Only target lines are kept, and each image marker is removed together with a space
            // around it. For example, "[3] Name (image chevronright)" becomes "Name".
            var listed = Regex.Matches(screen, @"^\[\d+\] (.*)$", RegexOptions.Multiline).Select(m => Regex.Replace(m.Groups[1].Value, @" ?\(image \w+\) ?", "")).ToList();
            // With the back flag, the list holds only the six products from SB6c to SB7e, in this
            // order, followed by Back. SB1, SB2, SB2T, P1, P2 and the cushion matrix are left out.
            Assert.Equal(new[] { AppText.SB6c, AppText.SB6c22, AppText.SB6c26, AppText.SB3T, AppText.SB6w, AppText.SB7e, AppText.Back }, listed);

            // Back returns to the wizard's location page that opened the range.
            screen = phone.Do($"tap {AppText.Back}");
            Assert.Contains(AppText.WizardLocationHeading, screen);
        }

        [Fact]
        public void PetiteKitsShowThePetiteImagesAndWhatTheyFit()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageProductSpecs}");

            foreach (var (product, code) in new[] { (AppText.P1, "p1"), (AppText.P2, "p2") })
            {
                var screen = phone.Do($"tap {product}");
                Assert.Contains("Suitable for", screen);
                Assert.Contains($"(image {code}one)", screen);
                var images = phone.OnUi(() => ((ProductDetailsViewModel)Phone.Screen.TopPage(out _).BindingContext).Images);
                // The whole image list is compared, so order and count both matter. Each kit's own
                // two images come first, then the two shared petite drawings.
                Assert.Equal(new[] { $"{code}one", $"{code}two", "petitebackrestheight", "petitebackrestincline" }, images);
                // Going back to the range is needed before the next kit can be tapped.
                phone.Do($"tap {AppText.Back}");
            }
        }

        /// <summary>
        /// The text of an HTML string as a label shows it: tags dropped.
        /// </summary>
        private static string Plain(string html) => Regex.Replace(html, "<.*?>", "");

        /// <summary>
        /// The text of an HTML string as the screen shows an HTML label: tags become spaces.
        /// </summary>
        private static string Html(string html) => Regex.Replace(html, "<[^>]+>", " ");

        /// <summary>
        /// Reads a resource from the assembly that holds BaseViewModel, under the
        /// "BathCheck.Resources." prefix, and copies it whole into memory so it can be compared
        /// byte for byte.
        /// </summary>
        private static byte[] Embedded(string name)
        {
            using var stream = typeof(ViewModels.BaseViewModel).Assembly.GetManifestResourceStream($"BathCheck.Resources.{name}");
            using var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy.ToArray();
        }

        /// <summary>
        /// The text of the details tab buttons drawn in the brand colour.
        /// </summary>
        private static string Highlighted(Phone.Phone phone) => phone.OnUi(() =>
        {
            // The brand colour is taken from the app's resources, so the check follows whatever
            // the theme defines.
            var brand = (Color)Application.Current.Resources["PrimaryBrandColor"];
            return string.Join(",", Shown(phone).OfType<Button>().Where(b => b.BackgroundColor == brand).Select(b => b.Text));
        });

        /// <summary>
        /// Walks the top page of the screen, yielding the page and all its logical descendants.
        /// </summary>
        private static IEnumerable<Element> Shown(Phone.Phone phone) => All(Phone.Screen.TopPage(out _));

        /// <summary>
        /// A depth-first, pre-order walk: each element comes first, followed by each logical
        /// child's subtree in turn.
        /// </summary>
        private static IEnumerable<Element> All(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(All));
    }
}
