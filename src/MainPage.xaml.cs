/*
 * Binds the page to a new MyDataContext and adapts each order-details grid so rows keep product
 * IDs while users see and filter by product names. A combo-box column maps ProductID to
 * ProductName, the distinct-value list offers names, and filters chosen by name are rewritten to
 * the matching ID.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using LoadOnDemand.Web;
using System.Windows.Data;
using System.Linq;

namespace LoadOnDemand
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            this.DataContext = new MyDataContext();
       }

        /// <summary>
        /// Runs every time a details grid loads, adding the product-name column the first time. The
        /// column shows ProductName but binds to the line item's ProductID.
        /// </summary>
        private void OrderDetailsGrid_DataLoading(object sender, GridViewDataLoadingEventArgs e)
        {
            var grid = sender as RadGridView;
            GridViewComboBoxColumn productNameColumn = new GridViewComboBoxColumn();
            productNameColumn.Header = "Product Name";
            productNameColumn.SelectedValueMemberPath = "ProductID";
            productNameColumn.DisplayMemberPath = "ProductName";
            productNameColumn.DataMemberBinding = new Binding("ProductID");
            // Names come from the shared Products set; each call also queues a fresh products
            // load, whose results fill that set asynchronously.
            productNameColumn.ItemsSource = MyDataContext.DomainContext.Products;
            MyDataContext.DomainContext.Load(MyDataContext.DomainContext.GetProductsQuery());
            if (!grid.Columns.Any(c => "Product Name".Equals(c.Header)))
            {
                grid.Columns.Add(productNameColumn);
            }
        }

        private void OrderDetailsGrid_DistinctValuesLoading(object sender, GridViewDistinctValuesLoadingEventArgs e)
        {
            // Offers only the products already loaded into the shared context.
            e.ItemsSource = MyDataContext.DomainContext.Products.Select(p=>p.ProductName);
        }

        private void OrderDetailsGrid_Filtering(object sender, GridViewFilteringEventArgs e)
        {
            foreach (Telerik.Windows.Data.FilterDescriptor fd in e.Added)
            {
                // A filter on the name column carries a name; the column binds ProductID, so the
                // first product with exactly that name supplies its ID instead. With no match, for
                // example before products have loaded, the value stays a string.
                Product product = MyDataContext.DomainContext.Products.Where(p => p.ProductName == (fd.Value as string)).FirstOrDefault();
                if (product != null)
                {
                    fd.Value = product.ProductID;
                }
            }
        }

        private void productsList_LoadedData(object sender, System.Windows.Controls.LoadedDataEventArgs e)
        {

        }

    }
}
