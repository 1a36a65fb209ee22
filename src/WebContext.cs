namespace LoadOnDemand
{
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    
    /// <summary>
    /// This class wraps the generated ASP.NET <see cref="WebContextBase"/>
    /// authentication service proxies to provide a simpler programming model.
    /// </summary>
    // Simplified service model for authentication service.
    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// Creates an instance of this context. 
        /// </summary>
        // Constructor for initializing the authentication context
        public WebContext()
            : base()
        {
        }
        
        /// <summary>
        /// The singleton context instance.
        /// </summary>
        // Singleton context instance.
        public static WebContext Current
        {
            get
            {
                // Returns the base singleton cast to this type; it is null until an instance has
                // been created and registered as current.
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
