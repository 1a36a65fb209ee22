/*
 * Joins a new CustomerDomainService to the base context and hands out queries that carry only an
 * operation name. Load looks that name up as a public method of the service by reflection, so each
 * string must match a service method exactly. Customers and Products read the base's per-type
 * sets, which Load fills.
 */
namespace LoadOnDemand.Web
{
    using System.ServiceModel.DomainServices.Client;

    /// <summary>
    /// The client context of the web project's CustomerDomainService.
    /// </summary>
    public sealed class CustomerDomainContext : DomainContext
    {
        public CustomerDomainContext()
            : base(new CustomerDomainService())
        {
        }

        public EntitySet<Customer> Customers
        {
            get
            {
                // Every read returns the same set, created on first use; it stays empty until
                // something of that type is loaded.
                return this.GetEntitySet<Customer>();
            }
        }

        public EntitySet<Product> Products
        {
            get
            {
                return this.GetEntitySet<Product>();
            }
        }

        public EntityQuery<Customer> GetCustomersQuery()
        {
            return new EntityQuery<Customer>("GetCustomers");
        }

        public EntityQuery<Order> GetOrdersQuery()
        {
            return new EntityQuery<Order>("GetOrders");
        }

        public EntityQuery<Order_Detail> GetOrder_DetailsQuery()
        {
            return new EntityQuery<Order_Detail>("GetOrder_Details");
        }

        public EntityQuery<Product> GetProductsQuery()
        {
            return new EntityQuery<Product>("GetProducts");
        }
    }
}
