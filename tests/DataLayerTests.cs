/*
 * Checks the data layer through the shared context behind MyDataContext: customers, orders and
 * line items loaded on demand, product lookup, setter validation, and association setters that
 * keep both ends in step. Entities loaded by one test stay for the next, since loads into that
 * context are kept. One test builds its own CustomerDomainContext and one uses entities outside
 * any context, so their changes stay out of the shared one.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LoadOnDemand;
using LoadOnDemand.Web;
using Xunit;

// One class, so the tests that share MyDataContext's context never run at the same time. Each job
// test reads customers that no other test expands.
public class DataLayerTests
{
    static Customer SharedCustomer(string customerID)
    {
        return new MyDataContext().Customers.Single(c => c.CustomerID == customerID);
    }

    [Fact]
    public void CustomersLoadIntoOneSharedContext()
    {
        var first = new MyDataContext().Customers.ToList();
        var second = new MyDataContext().Customers.ToList();

        Assert.Equal(new[] { "ALFKI", "ANATR", "AROUT", "BERGS", "FISSA" }, first.Select(c => c.CustomerID));
        // Two separate MyDataContext instances must yield equal customer lists.
        Assert.Equal(first, second);
    }

    [Fact]
    public void CustomerOrdersLoadOnlyThatCustomersOrders()
    {
        Customer around = SharedCustomer("AROUT");
        Customer berglunds = SharedCustomer("BERGS");

        // Evaluating CustomerOrders here brings AROUT's orders in, which is why Orders on the next
        // line already holds 10355.
        Assert.Same(around.Orders, around.CustomerOrders);
        Assert.Equal(new[] { 10355 }, around.Orders.Select(o => o.OrderID));
        // Orders is read before CustomerOrders, so it must still be empty here; reading
        // CustomerOrders is what brings 10278 in.
        Assert.Empty(berglunds.Orders);
        Assert.Equal(new[] { 10278 }, berglunds.CustomerOrders.Select(o => o.OrderID));
    }

    [Fact]
    public void OrderDetailsLoadThatOrdersLineItems()
    {
        Order order = SharedCustomer("ALFKI").CustomerOrders.Single(o => o.OrderID == 10643);

        Assert.Same(order.Order_Details, order.Details);
        Assert.Equal(new[] { 28, 39, 46 }, order.Order_Details.Select(d => d.ProductID));
        // Each line item's Order resolves to this same instance because the context keeps one
        // entity per identity.
        Assert.All(order.Order_Details, d => Assert.Same(order, d.Order));
    }

    [Fact]
    public void ProductsAreFoundByIdAndByName()
    {
        // Loading again adds nothing already held, since Attach skips known identities, so the
        // count stays 8 however often products are loaded.
        MyDataContext.DomainContext.Load(MyDataContext.DomainContext.GetProductsQuery());
        var products = MyDataContext.DomainContext.Products;

        Assert.Equal(8, products.Count());
        Assert.Equal("Rössle Sauerkraut", products.Single(p => p.ProductID == 28).ProductName);
        Assert.Equal(1, products.Where(p => p.ProductName == "Chai").FirstOrDefault().ProductID);
    }

    [Fact]
    public void SettersRefuseValuesThatBreakTheAttributes()
    {
        var customer = new Customer { CustomerID = "ALFKI", CompanyName = "Alfreds Futterkiste" };

        // A refused value throws before it is stored, so the earlier values remain, as the last
        // two asserts check.
        Assert.Throws<ValidationException>(() => customer.CustomerID = "ALFKIS");
        Assert.Throws<ValidationException>(() => customer.CompanyName = "");
        Assert.Equal("ALFKI", customer.CustomerID);
        Assert.Equal("Alfreds Futterkiste", customer.CompanyName);
    }

    [Fact]
    public void MovingAnOrderKeepsBothCustomersInStep()
    {
        var context = new CustomerDomainContext();
        context.Load(context.GetCustomersQuery());
        context.Load(context.GetOrdersQuery());
        Customer alfreds = context.Customers.Single(c => c.CustomerID == "ALFKI");
        Customer anaTrujillo = context.Customers.Single(c => c.CustomerID == "ANATR");
        Order order = alfreds.Orders.Single(o => o.OrderID == 10643);

        Assert.Same(alfreds, order.Customer);
        // From here the asserts require that setting Customer rewrites CustomerID and moves the
        // order between the two customers' Orders, and that null clears the key.
        order.Customer = anaTrujillo;
        Assert.Equal("ANATR", order.CustomerID);
        Assert.DoesNotContain(order, alfreds.Orders);
        Assert.Contains(order, anaTrujillo.Orders);

        order.Customer = null;
        Assert.Null(order.CustomerID);
        Assert.DoesNotContain(order, anaTrujillo.Orders);
    }

    [Fact]
    public void LineItemOrderAndOrderLinksKeepBothEndsInStep()
    {
        // These entities belong to no context, so each collection holds only what the reference
        // setters add to it.
        var first = new Order { OrderID = 1 };
        var second = new Order { OrderID = 2 };
        var detail = new Order_Detail { ProductID = 28 };

        detail.Order = first;
        Assert.Contains(detail, first.Order_Details);
        detail.Order = second;
        Assert.Equal(2, detail.OrderID);
        Assert.Empty(first.Order_Details);
        Assert.Contains(detail, second.Order_Details);

        // Setting Order1 links second back through Orders1 and copies its ID, 2, into OrderID;
        // setting null resets OrderID to 0.
        first.Order1 = second;
        Assert.Same(first, second.Orders1);
        Assert.Equal(2, first.OrderID);
        first.Order1 = null;
        Assert.Null(second.Orders1);
        Assert.Equal(0, first.OrderID);
    }

    [Fact]
    public void WebContextBecomesCurrentOnceCreated()
    {
        // Passes only if no WebContext was made earlier in the process, since the last one made
        // stays Current.
        Assert.Null(WebContext.Current);
        var webContext = new WebContext();
        Assert.Same(webContext, WebContext.Current);
    }
}
