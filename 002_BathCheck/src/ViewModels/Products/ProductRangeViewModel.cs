/*
 * Builds the product list for a product range screen and routes a tapped product either to a PDF
 * page or to a details page. Init reads a boolean flag from the navigation data. That flag sets
 * the back-button state, a 60-unit bottom margin and which product groups go into Models.
 * ModelSelected compares the tapped name with the cushion matrix text. A match opens the PDF page
 * except on Web, where nothing happens; any other name goes to the details page under the
 * "product" key.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Products
{
    /// <summary>
    /// Product Range View Model
    /// </summary>
    [AnalyticsViewName("Product_Range")]
    public partial class ProductRangeViewModel : BaseViewModel
    {
        #region Public Property Methods

        /// <summary>
        /// Models
        /// </summary>
        [ObservableProperty]
        System.Collections.Generic.List<Models.Product> models;

        /// <summary>
        /// Has Back Button
        /// </summary>
        [ObservableProperty]
        bool hasBackButton;

        /// <summary>
        /// Margin
        /// </summary>
        [ObservableProperty]
        double[] margin;

        #endregion

        #region Model Selected Command

        /// <summary>
        /// Model Selected Command
        /// </summary>
        [RelayCommand]
        public async Task ModelSelected(string arg)
        {
            // ==========

            if (arg == Resources.AppText.CushionMatrix)
            {
                // ==========

                if (EssentialService.DevicePlatform != Services.SharedPlatform.Web)
                {
                    // Go To Page
                    await NavigationService.NavigateToPageAsync("pdf-view", null, true);
                }

                // ==========

                return;
            }

            // ==========

            // Go To Page & Pass Data
            await NavigationService.NavigateToPageAsync("product-range/product-details", "product", arg, false);

            // ==========
        }

        #endregion

        #region Init Method

        /// <summary>
        /// Init
        /// </summary>
        public override void Init(object initData)
        {
            // ==========

            base.Init(initData);

            // ==========

            try
            {
                // The unboxing cast throws when initData is null or is not a boxed bool, and the
                // catch below handles both cases.
                HasBackButton = (bool)initData;
            }
            catch
            {
                // Any null or non-bool init data gives the full list with no bottom margin.
                HasBackButton = false;
            }

            // ==========

            Margin = HasBackButton ? new double[] { 0, 0, 0, 60 } : new double[4];

            // ==========

            var ProductsArr = new System.Collections.Generic.List<Models.Product>();

            // For example, a true flag leaves only the six products of the middle block, while a
            // false flag gives 3 + 6 + 3 = 12 products.
            if (!HasBackButton)
            {
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB1, Image = "sb1two" });
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB2, Image = "sb2two" });
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB2T, Image = "sb2ttwo" });
            }

            {
                // This block has no condition, so these six products appear whatever the flag is.
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB6c, Image = "sb6cthree" });
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB6c22, Image = "sb6c26two" });
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB6c26, Image = "sb6c26three" });
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB3T, Image = "sb3ttwo" });
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB6w, Image = "sb6wtwo" });
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.SB7e, Image = "sb7etwo" });
            }

            // The cushion matrix entry is added only here, so ModelSelected's PDF branch cannot be
            // reached from a list built with the flag set.
            if (!HasBackButton)
            {
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.P1, Image = "p1one" });
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.P2, Image = "p2one" });
                // This Name must equal the text ModelSelected compares against, or the tap opens
                // the details page instead of the PDF page.
                ProductsArr.Add(new Models.Product { Name = Resources.AppText.CushionMatrix, Image = "cushionmatrix" });
            }

            // ==========

            Models = new System.Collections.Generic.List<Models.Product>(ProductsArr);

            // ==========
        }

        #endregion
    }
}
