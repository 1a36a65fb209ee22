/*
 * Defines the client entities Customer, Order, Order_Detail and Product, each identified by its
 * key through GetIdentity and kept consistent by setters that validate, raise change notifications
 * and, for references, update both ends of an association. Customer.CustomerOrders and
 * Order.Details add load-on-demand: the first read queues a query through the shared
 * MyDataContext.DomainContext, filtered by this entity's key, and returns the association
 * collection, which fills as matching entities arrive. Reading a customer's orders and then an
 * order's details thus fetches the hierarchy one level per read instead of all at once.
 */
namespace LoadOnDemand.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Customer' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/LoadOnDemand.Web")]
    public sealed class Customer : Entity
    {
        /// <summary>
        /// Backing fields for the data members below; they change only through the property
        /// setters, which validate and notify around each write.
        /// </summary>
        private string _address;
        private string _city;
        private string _companyName;
        private string _contactName;
        private string _contactTitle;
        private string _country;
        private string _customerID;
        private string _fax;
        /// <summary>
        /// Created by the Orders getter on first access; it is not part of the data contract.
        /// </summary>
        private EntityCollection<Order> _orders;
        private string _phone;
        private string _postalCode;
        private string _region;

        /// <summary>
        /// Per-instance flag outside the data contract, so only the first read of CustomerOrders on
        /// a given Customer object queues its query.
        /// </summary>
        bool ordersLoaded = false;

        /// <summary>
        /// The query is composed with a CustomerID filter, so a customer keyed "ABCDE" requests
        /// only orders whose CustomerID is "ABCDE". The getter returns the Orders collection rather
        /// than the query result, so orders already in the context and those arriving later both
        /// appear through FilterOrders. If CustomerID is still null on the first read, the single
        /// query asks for null-keyed orders and no second query follows.
        /// </summary>
        public IEnumerable<LoadOnDemand.Web.Order> CustomerOrders
        {
            get
            {
                if (!ordersLoaded)
                {
                    MyDataContext.DomainContext.Load(MyDataContext.DomainContext.GetOrdersQuery().Where(o => o.CustomerID == this.CustomerID));
                    ordersLoaded = true;
                }
                return this.Orders;
            }

        }

        /// <summary>
        /// The data-member setters share one pattern: assigning an equal value returns without
        /// raising anything; otherwise the changing notification is raised, ValidateProperty checks
        /// the value against the property's attributes (here at most 60 characters), the field is
        /// written and the changed notification follows. Strings compare by value, so reassigning
        /// the same text does nothing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(60)]
        public string Address
        {
            get
            {
                return this._address;
            }
            set
            {
                if ((this._address != value))
                {
                    this.RaiseDataMemberChanging("Address");
                    this.ValidateProperty("Address", value);
                    this._address = value;
                    this.RaiseDataMemberChanged("Address");
                }
            }
        }
        
        /// <summary>
        /// Same pattern with a 15-character limit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(15)]
        public string City
        {
            get
            {
                return this._city;
            }
            set
            {
                if ((this._city != value))
                {
                    this.RaiseDataMemberChanging("City");
                    this.ValidateProperty("City", value);
                    this._city = value;
                    this.RaiseDataMemberChanged("City");
                }
            }
        }
        
        /// <summary>
        /// Required as well as limited to 40 characters, so a null or empty name fails validation,
        /// just like overlong text.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [Required()]
        [StringLength(40)]
        public string CompanyName
        {
            get
            {
                return this._companyName;
            }
            set
            {
                if ((this._companyName != value))
                {
                    this.RaiseDataMemberChanging("CompanyName");
                    this.ValidateProperty("CompanyName", value);
                    this._companyName = value;
                    this.RaiseDataMemberChanged("CompanyName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(30)]
        public string ContactName
        {
            get
            {
                return this._contactName;
            }
            set
            {
                if ((this._contactName != value))
                {
                    this.RaiseDataMemberChanging("ContactName");
                    this.ValidateProperty("ContactName", value);
                    this._contactName = value;
                    this.RaiseDataMemberChanged("ContactName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(30)]
        public string ContactTitle
        {
            get
            {
                return this._contactTitle;
            }
            set
            {
                if ((this._contactTitle != value))
                {
                    this.RaiseDataMemberChanging("ContactTitle");
                    this.ValidateProperty("ContactTitle", value);
                    this._contactTitle = value;
                    this.RaiseDataMemberChanged("ContactTitle");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(15)]
        public string Country
        {
            get
            {
                return this._country;
            }
            set
            {
                if ((this._country != value))
                {
                    this.RaiseDataMemberChanging("Country");
                    this.ValidateProperty("Country", value);
                    this._country = value;
                    this.RaiseDataMemberChanged("Country");
                }
            }
        }
        
        /// <summary>
        /// The entity key and the value GetIdentity returns, so it is null until assigned. Unlike
        /// the other setters, it raises only RaisePropertyChanged, with no changing/changed
        /// data-member pair. Editable(false, AllowInitialValue = true) treats the key as read-only
        /// except for its initial value, and RoundtripOriginal sends the original value back with
        /// updates.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [Editable(false, AllowInitialValue = true)]
        [Key()]
        [Required()]
        [RoundtripOriginal()]
        [StringLength(5)]
        public string CustomerID
        {
            get
            {
                return this._customerID;
            }
            set
            {
                if ((this._customerID != value))
                {
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaisePropertyChanged("CustomerID");
                }
            }
        }
        
        /// <summary>
        /// Fax and Phone both allow up to 24 characters.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(24)]
        public string Fax
        {
            get
            {
                return this._fax;
            }
            set
            {
                if ((this._fax != value))
                {
                    this.RaiseDataMemberChanging("Fax");
                    this.ValidateProperty("Fax", value);
                    this._fax = value;
                    this.RaiseDataMemberChanged("Fax");
                }
            }
        }
        
        /// <summary>
        /// Association from CustomerID to CustomerID. The collection is built on first access with
        /// three callbacks: FilterOrders decides which loaded orders belong here, and the
        /// collection calls AttachOrders or DetachOrders when an order is added or removed so that
        /// order's Customer reference follows.
        /// </summary>
        [Association("Customer_Order", "CustomerID", "CustomerID")]
        [XmlIgnore()]
        public EntityCollection<Order> Orders
        {
            get
            {
                if ((this._orders == null))
                {
                    this._orders = new EntityCollection<Order>(this, "Orders", this.FilterOrders, this.AttachOrders, this.DetachOrders);
                }
                return this._orders;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(24)]
        public string Phone
        {
            get
            {
                return this._phone;
            }
            set
            {
                if ((this._phone != value))
                {
                    this.RaiseDataMemberChanging("Phone");
                    this.ValidateProperty("Phone", value);
                    this._phone = value;
                    this.RaiseDataMemberChanged("Phone");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(10)]
        public string PostalCode
        {
            get
            {
                return this._postalCode;
            }
            set
            {
                if ((this._postalCode != value))
                {
                    this.RaiseDataMemberChanging("PostalCode");
                    this.ValidateProperty("PostalCode", value);
                    this._postalCode = value;
                    this.RaiseDataMemberChanged("PostalCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(15)]
        public string Region
        {
            get
            {
                return this._region;
            }
            set
            {
                if ((this._region != value))
                {
                    this.RaiseDataMemberChanging("Region");
                    this.ValidateProperty("Region", value);
                    this._region = value;
                    this.RaiseDataMemberChanged("Region");
                }
            }
        }

        /// <summary>
        /// When the add starts on the customer side, this sets the order's Customer, whose setter
        /// copies this CustomerID into the order. When the add came from the Order setter, the
        /// reference already equals this customer and the setter returns at once.
        /// </summary>
        private void AttachOrders(Order entity)
        {
            entity.Customer = this;
        }
        
        /// <summary>
        /// Through the Order setter this also sets the order's CustomerID to null, unless its
        /// reference was already null.
        /// </summary>
        private void DetachOrders(Order entity)
        {
            entity.Customer = null;
        }
        
        /// <summary>
        /// An order belongs here exactly when its CustomerID equals this customer's, compared as
        /// ordinal strings, so "ABCDE" matches "ABCDE" but not "abcde".
        /// </summary>
        private bool FilterOrders(Order entity)
        {
            return (entity.CustomerID == this.CustomerID);
        }

        /// <summary>
        /// The entity sets recognise the same customer across loads by this value.
        /// </summary>
        public override object GetIdentity() 
        {
            return _customerID;
        }
    }

    /// <summary>
    /// The 'Order' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/LoadOnDemand.Web")]
    public sealed class Order : Entity
    {
        /// <summary>
        /// _order1 and _orders1 hold the two ends of the Order_Order association declared below;
        /// the EntityRef and EntityCollection fields are created by their getters on first use.
        /// </summary>
        private EntityRef<Customer> _customer;
        private string _customerID;
        private Nullable<int> _employeeID;
        private Nullable<decimal> _freight;
        private EntityCollection<Order_Detail> _order_Details;
        private EntityRef<Order> _order1;
        private Nullable<System.DateTime> _orderDate;
        private int _orderID;
        private EntityRef<Order> _orders1;
        private Nullable<System.DateTime> _requiredDate;
        private string _shipAddress;
        private string _shipCity;
        private string _shipCountry;
        private string _shipName;
        private Nullable<System.DateTime> _shippedDate;
        private string _shipPostalCode;
        private string _shipRegion;
        private Nullable<int> _shipVia;

        /// <summary>
        /// Per-instance flag outside the data contract; only the first read of Details queues the
        /// line-item query.
        /// </summary>
        bool detailsLoaded = false;

        /// <summary>
        /// Requests only line items whose OrderID equals this order's, so order 7 asks for details
        /// with OrderID 7. It then returns Order_Details, which picks those items up through
        /// FilterOrder_Details as they load. If OrderID is still 0 on the first read, the one query
        /// asks for OrderID 0.
        /// </summary>
        public IEnumerable<LoadOnDemand.Web.Order_Detail> Details
        {
            get
            {
                if (!detailsLoaded)
                {
                    MyDataContext.DomainContext.Load(MyDataContext.DomainContext.GetOrder_DetailsQuery().Where(o => o.OrderID == this.OrderID));
                    detailsLoaded = true;
                }
                return this.Order_Details;
            }

        }


        /// <summary>
        /// Foreign-key side of Customer_Order: this order's CustomerID points at
        /// Customer.CustomerID, and FilterCustomer matches the reference against loaded customers
        /// by that ID.
        /// </summary>
        [Association("Customer_Order", "CustomerID", "CustomerID", IsForeignKey=true)]
        [XmlIgnore()]
        public Customer Customer
        {
            get
            {
                if ((this._customer == null))
                {
                    this._customer = new EntityRef<Customer>(this, "Customer", this.FilterCustomer);
                }
                return this._customer.Entity;
            }
            set
            {
                // Moving an order from customer A to customer B runs these steps in order: clear
                // the reference, remove the order from A.Orders, copy B's CustomerID, set the
                // reference to B, then add the order to B.Orders. The reference is cleared first,
                // so it no longer names A while A.Orders handles the removal. The equality check
                // ends the re-entrant call that B's AttachOrders makes back into this setter.
                Customer previousValue = this.Customer;
                if ((previousValue != value))
                {
                    this.ValidateProperty("Customer", value);
                    if ((previousValue != null))
                    {
                        this._customer.Entity = null;
                        previousValue.Orders.Remove(this);
                    }
                    if ((value != null))
                    {
                        // The key is copied before the reference is set, so FilterCustomer and B's
                        // FilterOrders already match when the reference and the Orders add take
                        // effect.
                        this.CustomerID = value.CustomerID;
                    }
                    else
                    {
                        this.CustomerID = null;
                    }
                    this._customer.Entity = value;
                    if ((value != null))
                    {
                        value.Orders.Add(this);
                    }
                    this.RaisePropertyChanged("Customer");
                }
            }
        }
        
        /// <summary>
        /// Foreign key to Customer, up to five characters like the customer key. It is not
        /// Required, so a null value is allowed, which is what clearing Customer leaves.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [RoundtripOriginal()]
        [StringLength(5)]
        public string CustomerID
        {
            get
            {
                return this._customerID;
            }
            set
            {
                if ((this._customerID != value))
                {
                    this.RaiseDataMemberChanging("CustomerID");
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaiseDataMemberChanged("CustomerID");
                }
            }
        }
        
        /// <summary>
        /// Nullable members compare with lifted !=, so null to null raises nothing, while null to 5
        /// or 5 to null counts as a change.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> EmployeeID
        {
            get
            {
                return this._employeeID;
            }
            set
            {
                if ((this._employeeID != value))
                {
                    this.RaiseDataMemberChanging("EmployeeID");
                    this.ValidateProperty("EmployeeID", value);
                    this._employeeID = value;
                    this.RaiseDataMemberChanged("EmployeeID");
                }
            }
        }
        
        /// <summary>
        /// Decimal equality ignores trailing zeros, so changing 10.0 to 10.00 raises nothing and
        /// keeps the old value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> Freight
        {
            get
            {
                return this._freight;
            }
            set
            {
                if ((this._freight != value))
                {
                    this.RaiseDataMemberChanging("Freight");
                    this.ValidateProperty("Freight", value);
                    this._freight = value;
                    this.RaiseDataMemberChanged("Freight");
                }
            }
        }
        
        /// <summary>
        /// Association from OrderID to OrderID; its callbacks keep each line item's Order reference
        /// in step, as Customer.Orders does for orders.
        /// </summary>
        [Association("Order_Order_Detail", "OrderID", "OrderID")]
        [XmlIgnore()]
        public EntityCollection<Order_Detail> Order_Details
        {
            get
            {
                if ((this._order_Details == null))
                {
                    this._order_Details = new EntityCollection<Order_Detail>(this, "Order_Details", this.FilterOrder_Details, this.AttachOrder_Details, this.DetachOrder_Details);
                }
                return this._order_Details;
            }
        }

        /// <summary>
        /// Foreign-key side of Order_Order, which links orders by OrderID on both ends, so
        /// FilterOrder1 matches loaded orders carrying this order's own OrderID.
        /// </summary>
        [Association("Order_Order", "OrderID", "OrderID", IsForeignKey=true)]
        [XmlIgnore()]
        public Order Order1
        {
            get
            {
                if ((this._order1 == null))
                {
                    this._order1 = new EntityRef<Order>(this, "Order1", this.FilterOrder1);
                }
                return this._order1.Entity;
            }
            set
            {
                // Mirrors the Customer setter, but the other end is a single reference: the old
                // partner's Orders1 is cleared and the new partner's Orders1 is set to this.
                // Choosing an order copies its OrderID into this order's key; choosing null resets
                // the key to 0, so clearing Order1 on order 7 leaves it with OrderID 0.
                Order previousValue = this.Order1;
                if ((previousValue != value))
                {
                    this.ValidateProperty("Order1", value);
                    if ((previousValue != null))
                    {
                        this._order1.Entity = null;
                        previousValue.Orders1 = null;
                    }
                    if ((value != null))
                    {
                        this.OrderID = value.OrderID;
                    }
                    else
                    {
                        this.OrderID = 0;
                    }
                    this._order1.Entity = value;
                    if ((value != null))
                    {
                        value.Orders1 = this;
                    }
                    this.RaisePropertyChanged("Order1");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> OrderDate
        {
            get
            {
                return this._orderDate;
            }
            set
            {
                if ((this._orderDate != value))
                {
                    this.RaiseDataMemberChanging("OrderDate");
                    this.ValidateProperty("OrderDate", value);
                    this._orderDate = value;
                    this.RaiseDataMemberChanged("OrderDate");
                }
            }
        }
        
        /// <summary>
        /// The order's key and GetIdentity value. The Order1 setter also writes it, so assigning or
        /// clearing Order1 can change this order's identity.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [Key()]
        [RoundtripOriginal()]
        public int OrderID
        {
            get
            {
                return this._orderID;
            }
            set
            {
                if ((this._orderID != value))
                {
                    this.RaiseDataMemberChanging("OrderID");
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaiseDataMemberChanged("OrderID");
                }
            }
        }
        
        /// <summary>
        /// Principal side of Order_Order. Its setter leaves OrderID alone and only pairs the
        /// references: the previous partner's Order1 is set to null, which resets that partner's
        /// OrderID to 0, and the new partner's Order1 is set to this, which copies this OrderID
        /// into it. The re-entrant call back into Orders1 stops at the equality check because the
        /// reference already holds that order.
        /// </summary>
        [Association("Order_Order", "OrderID", "OrderID")]
        [XmlIgnore()]
        public Order Orders1
        {
            get
            {
                if ((this._orders1 == null))
                {
                    this._orders1 = new EntityRef<Order>(this, "Orders1", this.FilterOrders1);
                }
                return this._orders1.Entity;
            }
            set
            {
                Order previousValue = this.Orders1;
                if ((previousValue != value))
                {
                    this.ValidateProperty("Orders1", value);
                    if ((previousValue != null))
                    {
                        this._orders1.Entity = null;
                        previousValue.Order1 = null;
                    }
                    this._orders1.Entity = value;
                    if ((value != null))
                    {
                        value.Order1 = this;
                    }
                    this.RaisePropertyChanged("Orders1");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> RequiredDate
        {
            get
            {
                return this._requiredDate;
            }
            set
            {
                if ((this._requiredDate != value))
                {
                    this.RaiseDataMemberChanging("RequiredDate");
                    this.ValidateProperty("RequiredDate", value);
                    this._requiredDate = value;
                    this.RaiseDataMemberChanged("RequiredDate");
                }
            }
        }
        
        /// <summary>
        /// The Ship members repeat the plain setter pattern with their own limits: 60 characters
        /// here, then 15, 15, 40, 10 and 15 for the ones below.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(60)]
        public string ShipAddress
        {
            get
            {
                return this._shipAddress;
            }
            set
            {
                if ((this._shipAddress != value))
                {
                    this.RaiseDataMemberChanging("ShipAddress");
                    this.ValidateProperty("ShipAddress", value);
                    this._shipAddress = value;
                    this.RaiseDataMemberChanged("ShipAddress");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(15)]
        public string ShipCity
        {
            get
            {
                return this._shipCity;
            }
            set
            {
                if ((this._shipCity != value))
                {
                    this.RaiseDataMemberChanging("ShipCity");
                    this.ValidateProperty("ShipCity", value);
                    this._shipCity = value;
                    this.RaiseDataMemberChanged("ShipCity");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(15)]
        public string ShipCountry
        {
            get
            {
                return this._shipCountry;
            }
            set
            {
                if ((this._shipCountry != value))
                {
                    this.RaiseDataMemberChanging("ShipCountry");
                    this.ValidateProperty("ShipCountry", value);
                    this._shipCountry = value;
                    this.RaiseDataMemberChanged("ShipCountry");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(40)]
        public string ShipName
        {
            get
            {
                return this._shipName;
            }
            set
            {
                if ((this._shipName != value))
                {
                    this.RaiseDataMemberChanging("ShipName");
                    this.ValidateProperty("ShipName", value);
                    this._shipName = value;
                    this.RaiseDataMemberChanged("ShipName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> ShippedDate
        {
            get
            {
                return this._shippedDate;
            }
            set
            {
                if ((this._shippedDate != value))
                {
                    this.RaiseDataMemberChanging("ShippedDate");
                    this.ValidateProperty("ShippedDate", value);
                    this._shippedDate = value;
                    this.RaiseDataMemberChanged("ShippedDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(10)]
        public string ShipPostalCode
        {
            get
            {
                return this._shipPostalCode;
            }
            set
            {
                if ((this._shipPostalCode != value))
                {
                    this.RaiseDataMemberChanging("ShipPostalCode");
                    this.ValidateProperty("ShipPostalCode", value);
                    this._shipPostalCode = value;
                    this.RaiseDataMemberChanged("ShipPostalCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [StringLength(15)]
        public string ShipRegion
        {
            get
            {
                return this._shipRegion;
            }
            set
            {
                if ((this._shipRegion != value))
                {
                    this.RaiseDataMemberChanging("ShipRegion");
                    this.ValidateProperty("ShipRegion", value);
                    this._shipRegion = value;
                    this.RaiseDataMemberChanged("ShipRegion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> ShipVia
        {
            get
            {
                return this._shipVia;
            }
            set
            {
                if ((this._shipVia != value))
                {
                    this.RaiseDataMemberChanging("ShipVia");
                    this.ValidateProperty("ShipVia", value);
                    this._shipVia = value;
                    this.RaiseDataMemberChanged("ShipVia");
                }
            }
        }
        
        /// <summary>
        /// Matches the customer whose key equals this order's CustomerID as an ordinal string
        /// comparison.
        /// </summary>
        private bool FilterCustomer(Customer entity)
        {
            return (entity.CustomerID == this.CustomerID);
        }
        
        /// <summary>
        /// Sets the detail's Order to this order, whose setter copies this OrderID into the detail;
        /// an add that began in that setter finds the reference already set and stops.
        /// </summary>
        private void AttachOrder_Details(Order_Detail entity)
        {
            entity.Order = this;
        }
        
        /// <summary>
        /// Through the Order_Detail setter, this also resets the detail's OrderID to 0.
        /// </summary>
        private void DetachOrder_Details(Order_Detail entity)
        {
            entity.Order = null;
        }
        
        /// <summary>
        /// A line item belongs here when its OrderID equals this order's, so details with OrderID 7
        /// collect under order 7.
        /// </summary>
        private bool FilterOrder_Details(Order_Detail entity)
        {
            return (entity.OrderID == this.OrderID);
        }
        
        /// <summary>
        /// Both Order_Order filters compare keys the same way, since both ends of that association
        /// use OrderID.
        /// </summary>
        private bool FilterOrder1(Order entity)
        {
            return (entity.OrderID == this.OrderID);
        }
        
        private bool FilterOrders1(Order entity)
        {
            return (entity.OrderID == this.OrderID);
        }

       /// <summary>
       /// Boxes the int key; an order whose key has not been set reports 0.
       /// </summary>
       public override object GetIdentity() 
        {
            return _orderID;
        }
    }

    /// <summary>
    /// The 'Order_Detail' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/LoadOnDemand.Web")]
    public sealed class Order_Detail : Entity
    {
        /// <summary>
        /// _order holds the reference to the parent order; the other fields back the data members.
        /// </summary>
        private float _discount;
        private EntityRef<Order> _order;
        private int _orderID;
        private int _productID;
        private short _quantity;
        private decimal _unitPrice;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public float Discount
        {
            get
            {
                return this._discount;
            }
            set
            {
                if ((this._discount != value))
                {
                    this.RaiseDataMemberChanging("Discount");
                    this.ValidateProperty("Discount", value);
                    this._discount = value;
                    this.RaiseDataMemberChanged("Discount");
                }
            }
        }

        /// <summary>
        /// Foreign-key side of Order_Order_Detail. Its setter follows the same steps as
        /// Order.Customer: clear the reference, remove the detail from the old order's
        /// Order_Details, copy the new OrderID (0 for null), set the reference, then add the detail
        /// to the new order's Order_Details.
        /// </summary>
        [Association("Order_Order_Detail", "OrderID", "OrderID", IsForeignKey=true)]
        [XmlIgnore()]
        public Order Order
        {
            get
            {
                if ((this._order == null))
                {
                    this._order = new EntityRef<Order>(this, "Order", this.FilterOrder);
                }
                return this._order.Entity;
            }
            set
            {
                Order previousValue = this.Order;
                if ((previousValue != value))
                {
                    this.ValidateProperty("Order", value);
                    if ((previousValue != null))
                    {
                        this._order.Entity = null;
                        previousValue.Order_Details.Remove(this);
                    }
                    if ((value != null))
                    {
                        // OrderID is half of this detail's key, so moving product 3 from order 7
                        // to order 9 changes its identity from (7, 3) to (9, 3).
                        this.OrderID = value.OrderID;
                    }
                    else
                    {
                        this.OrderID = 0;
                    }
                    this._order.Entity = value;
                    if ((value != null))
                    {
                        value.Order_Details.Add(this);
                    }
                    this.RaisePropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// First half of the composite key and the foreign key to Order; the Order setter writes
        /// it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [Key()]
        [RoundtripOriginal()]
        public int OrderID
        {
            get
            {
                return this._orderID;
            }
            set
            {
                if ((this._orderID != value))
                {
                    this.RaiseDataMemberChanging("OrderID");
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaiseDataMemberChanged("OrderID");
                }
            }
        }

        /// <summary>
        /// Second half of the key. It holds a Product.ProductID, which the page's product-name
        /// column shows as ProductName.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [Key()]
        [RoundtripOriginal()]
        public int ProductID
        {
            get
            {
                return this._productID;
            }
            set
            {
                if ((this._productID != value))
                {
                    this.RaiseDataMemberChanging("ProductID");
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaiseDataMemberChanged("ProductID");
                }
            }
        }

        /// <summary>
        /// Quantity and UnitPrice carry no validation attributes; their setters follow the same
        /// pattern.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if ((this._quantity != value))
                {
                    this.RaiseDataMemberChanging("Quantity");
                    this.ValidateProperty("Quantity", value);
                    this._quantity = value;
                    this.RaiseDataMemberChanged("Quantity");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                if ((this._unitPrice != value))
                {
                    this.RaiseDataMemberChanging("UnitPrice");
                    this.ValidateProperty("UnitPrice", value);
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }

        /// <summary>
        /// Picks the parent order whose OrderID equals this detail's.
        /// </summary>
        private bool FilterOrder(Order entity)
        {
            return (entity.OrderID == this.OrderID);
        }

        /// <summary>
        /// A line item is keyed by its order and its product together.
        /// </summary>
        public override object GetIdentity()
        {
            // Tuple.Create compares both parts by value, so one (7, 3) equals another (7, 3),
            // while (7, 4) is a different line of the same order.
            return Tuple.Create(_orderID, _productID);
        }
    }

    /// <summary>
    /// The 'Product' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/LoadOnDemand.Web")]
    public sealed class Product : Entity
    {
        private int _productID;
        private string _productName;

        /// <summary>
        /// The product key and GetIdentity value; MainPage's filter handler puts this number in
        /// place of a product name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [Key()]
        [RoundtripOriginal()]
        public int ProductID
        {
            get
            {
                return this._productID;
            }
            set
            {
                if ((this._productID != value))
                {
                    this.RaiseDataMemberChanging("ProductID");
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaiseDataMemberChanged("ProductID");
                }
            }
        }

        /// <summary>
        /// Required and limited to 40 characters. MainPage matches filter text against it with
        /// exact equality, so "chai" would not find a product named "Chai".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [Required()]
        [StringLength(40)]
        public string ProductName
        {
            get
            {
                return this._productName;
            }
            set
            {
                if ((this._productName != value))
                {
                    this.RaiseDataMemberChanging("ProductName");
                    this.ValidateProperty("ProductName", value);
                    this._productName = value;
                    this.RaiseDataMemberChanged("ProductName");
                }
            }
        }

        /// <summary>
        /// Boxed int key, so product 3 has identity 3.
        /// </summary>
        public override object GetIdentity()
        {
            return _productID;
        }
    }
}
