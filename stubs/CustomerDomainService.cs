// Stand-in for the web project's CustomerDomainService, which serves the Northwind database through
// ASP.NET's RIA hosting and SQL Server, neither of which can be had here. Each query answers with new
// entities read from the small Northwind data file beside it (Northwind.xml, embedded in the build),
// as a server's answer would be; the context composes the query's filters onto that answer.
namespace LoadOnDemand.Web
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;

    public class CustomerDomainService
    {
        public IQueryable<Customer> GetCustomers()
        {
            return Read<Customer>();
        }

        public IQueryable<Order> GetOrders()
        {
            return Read<Order>();
        }

        public IQueryable<Order_Detail> GetOrder_Details()
        {
            return Read<Order_Detail>();
        }

        public IQueryable<Product> GetProducts()
        {
            return Read<Product>();
        }

        /// <summary>Makes an entity of each element named after the type, one property per attribute.</summary>
        private static IQueryable<TEntity> Read<TEntity>() where TEntity : new()
        {
            XDocument northwind;
            using (var stream = typeof(CustomerDomainService).Assembly.GetManifestResourceStream("Northwind.xml"))
            {
                northwind = XDocument.Load(stream);
            }
            return northwind.Root.Elements(typeof(TEntity).Name).Select(element =>
            {
                var entity = new TEntity();
                foreach (XAttribute attribute in element.Attributes())
                {
                    PropertyInfo property = typeof(TEntity).GetProperty(attribute.Name.LocalName);
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(entity, Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture));
                }
                return entity;
            }).ToList().AsQueryable();
        }
    }
}
