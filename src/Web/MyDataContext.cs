/*
 * Exposes customers that load on first read through one static domain context shared by the whole
 * application, which the entity classes reuse for their own on-demand loads.
 */
using System.Collections.Generic;
using System.ServiceModel.DomainServices.Client;

namespace LoadOnDemand.Web
{
    public class MyDataContext
    {

        static CustomerDomainContext domainContext;
        public static CustomerDomainContext DomainContext
        {
            get
            {
                if (domainContext == null)
                {
                    domainContext = new CustomerDomainContext();
                }
                return domainContext;
            }
        }

        bool customersLoaded = false;

        public IEnumerable<Customer> Customers
        {
            get
            {
                // Only the first read per instance queues the load; every read returns the live
                // set, empty until results arrive.
                if (!customersLoaded)
                {
                    DomainContext.Load(DomainContext.GetCustomersQuery());
                    customersLoaded = true;
                }
                return DomainContext.Customers;
            }
        }


    }
}
