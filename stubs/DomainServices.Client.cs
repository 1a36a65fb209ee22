// Stand-in for WCF RIA Services' client library (System.ServiceModel.DomainServices.Client), which no
// registry serves. It holds only the members that LoadOnDemand calls, written from those callers:
// entities that validate their setters, a context whose loads go through a query to the domain service
// and keep one entity per identity, and association collections and references that find their
// partners among the context's entities. There is no network, so a load is complete when Load returns.
namespace System.ServiceModel.DomainServices.Client
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Linq.Expressions;

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }

    public abstract class Entity : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The context this entity was loaded into; null until then.</summary>
        internal DomainContext Context { get; set; }

        /// <summary>The identity that a context holds one entity for.</summary>
        public virtual object GetIdentity()
        {
            return null;
        }

        /// <summary>No change tracking is kept here, so there is nothing to record before a change.</summary>
        protected void RaiseDataMemberChanging(string propertyName)
        {
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            this.RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>Throws a ValidationException when the value breaks an attribute of the property.</summary>
        protected void ValidateProperty(string propertyName, object value)
        {
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
        }
    }

    /// <summary>The entities of one type in a context, one instance per identity.</summary>
    public sealed class EntitySet<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly List<TEntity> entities = new List<TEntity>();
        private readonly Dictionary<object, TEntity> byIdentity = new Dictionary<object, TEntity>();

        /// <summary>Adds the entity unless one of the same identity is held, which then stays.</summary>
        internal void Attach(TEntity entity, DomainContext context)
        {
            if (!this.byIdentity.ContainsKey(entity.GetIdentity()))
            {
                entity.Context = context;
                this.byIdentity.Add(entity.GetIdentity(), entity);
                this.entities.Add(entity);
            }
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this.entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The entities on the many side of an association: those of the parent's context that pass the
    /// filter, with those added to it.
    /// </summary>
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> filter;
        private readonly Action<TEntity> attach;
        private readonly Action<TEntity> detach;
        private readonly List<TEntity> added = new List<TEntity>();

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> entityPredicate, Action<TEntity> attachAction, Action<TEntity> detachAction)
        {
            this.parent = parent;
            this.filter = entityPredicate;
            this.attach = attachAction;
            this.detach = detachAction;
        }

        public void Add(TEntity entity)
        {
            if (!this.added.Contains(entity))
            {
                this.added.Add(entity);
                this.attach(entity);
            }
        }

        public void Remove(TEntity entity)
        {
            this.added.Remove(entity);
            this.detach(entity);
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            IEnumerable<TEntity> loaded = this.parent.Context == null
                ? Enumerable.Empty<TEntity>()
                : this.parent.Context.GetEntitySet<TEntity>().Where(this.filter);
            return loaded.Union(this.added).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The entity on the one side of an association: the one last set, or until one is set, the first
    /// of the parent's context that passes the filter.
    /// </summary>
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> filter;
        private bool isSet;
        private TEntity entity;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> entityPredicate)
        {
            this.parent = parent;
            this.filter = entityPredicate;
        }

        public TEntity Entity
        {
            get
            {
                if (this.isSet || this.parent.Context == null)
                {
                    return this.entity;
                }
                return this.parent.Context.GetEntitySet<TEntity>().FirstOrDefault(this.filter);
            }
            set
            {
                this.entity = value;
                this.isSet = true;
            }
        }
    }

    /// <summary>A named query of the domain service, with the filters that travel with it.</summary>
    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        public EntityQuery(string queryName)
            : this(queryName, new Expression<Func<TEntity, bool>>[0])
        {
        }

        internal EntityQuery(string queryName, Expression<Func<TEntity, bool>>[] filters)
        {
            this.QueryName = queryName;
            this.Filters = filters;
        }

        public string QueryName { get; private set; }

        internal Expression<Func<TEntity, bool>>[] Filters { get; private set; }
    }

    public static class EntityQueryable
    {
        public static EntityQuery<TEntity> Where<TEntity>(this EntityQuery<TEntity> query, Expression<Func<TEntity, bool>> predicate) where TEntity : Entity
        {
            return new EntityQuery<TEntity>(query.QueryName, query.Filters.Concat(new[] { predicate }).ToArray());
        }
    }

    public abstract class DomainContext
    {
        private readonly object domainService;
        private readonly Dictionary<Type, object> entitySets = new Dictionary<Type, object>();

        /// <summary>Joins the context to the domain service whose query operations it loads.</summary>
        protected DomainContext(object domainService)
        {
            this.domainService = domainService;
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            object entitySet;
            if (!this.entitySets.TryGetValue(typeof(TEntity), out entitySet))
            {
                entitySet = new EntitySet<TEntity>();
                this.entitySets.Add(typeof(TEntity), entitySet);
            }
            return (EntitySet<TEntity>)entitySet;
        }

        /// <summary>
        /// Runs the query's operation on the service, composed with the query's filters there, and puts
        /// the results into this context's entity set.
        /// </summary>
        public void Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            IQueryable<TEntity> results = (IQueryable<TEntity>)this.domainService.GetType().GetMethod(query.QueryName).Invoke(this.domainService, null);
            foreach (Expression<Func<TEntity, bool>> filter in query.Filters)
            {
                results = results.Where(filter);
            }
            EntitySet<TEntity> entitySet = this.GetEntitySet<TEntity>();
            foreach (TEntity entity in results.ToList())
            {
                entitySet.Attach(entity, this);
            }
        }
    }
}

namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    public abstract class WebContextBase
    {
        /// <summary>The instance made last becomes current.</summary>
        protected WebContextBase()
        {
            Current = this;
        }

        public static WebContextBase Current { get; private set; }
    }
}
