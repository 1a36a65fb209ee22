// The host's part of the page, which cannot run here: the top grid of customers, and for each
// customer ID given, its rows expanded to orders and line items with the Product Name column.
using System;
using System.Linq;
using LoadOnDemand.Web;

class Program
{
    static void Main(string[] args)
    {
        var dataContext = new MyDataContext();
        foreach (Customer customer in dataContext.Customers)
        {
            Console.WriteLine("{0}  {1}, {2}, {3}", customer.CustomerID, customer.CompanyName, customer.City, customer.Country);
        }
        MyDataContext.DomainContext.Load(MyDataContext.DomainContext.GetProductsQuery());
        foreach (string customerID in args)
        {
            Console.WriteLine();
            Console.WriteLine(customerID);
            foreach (Customer customer in dataContext.Customers.Where(c => c.CustomerID == customerID))
            {
                foreach (Order order in customer.CustomerOrders)
                {
                    Console.WriteLine("  Order {0}  {1:yyyy-MM-dd}", order.OrderID, order.OrderDate);
                    foreach (Order_Detail detail in order.Details)
                    {
                        Product product = MyDataContext.DomainContext.Products.FirstOrDefault(p => p.ProductID == detail.ProductID);
                        Console.WriteLine("    {0}  x{1}  at {2}", product == null ? null : product.ProductName, detail.Quantity, detail.UnitPrice);
                    }
                }
            }
        }
    }
}
