/*
 * Converts incoming OData query options into two forms: a flat QueryOptions for the persistence
 * layer, and a rebuilt ODataQueryOptions<T> bound to an EDM model generated for T. Transform
 * rewrites the request URI in steps (dropping an empty filter, applying caller-supplied text
 * rewrites to the query string, optionally adding $count=true) and then parses the final URI as a
 * new GET request against that model. SetPagingProperties copies a computed total count from one
 * request to another.
 */
using Valnonex.Persistence.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.OData;
using System.Web.OData.Builder;
using System.Web.OData.Extensions;
using System.Web.OData.Query;
using System.Web.OData.Routing;

namespace Valnonex.UEMConsole.Common.OData
{
    public class ODataManager
    {
        /// <summary>
        /// Copies the total count only when the source has one, so a target with no count in the
        /// source keeps whatever count it already had.
        /// </summary>
        public static void SetPagingProperties(ODataQueryOptions source, ODataQueryOptions target)
        {
            if (source.Request.ODataProperties().TotalCount.HasValue)
            {
                target.Request.ODataProperties().TotalCount = source.Request.ODataProperties().TotalCount;
            }
        }

        public static QueryOptions Convert(ODataQueryOptions odataQueryOptions)
        {
            // Skip defaults to 0 and Top to 50 when absent, and the raw $filter text is passed
            // through unparsed as the where expression.
            var queryOptions = new QueryOptions();
            queryOptions.Skip = odataQueryOptions.Skip?.Value ?? 0;
            queryOptions.Top = odataQueryOptions?.Top?.Value ?? 50;
            queryOptions.WhereExpression = odataQueryOptions.Filter?.RawValue;
            queryOptions.GetAllCultures = true;
            queryOptions.UseArchive = false;
            queryOptions.Unsecure = true;
            // Rows are always ordered by ID ascending, so Skip and Top page over a fixed sequence.
            queryOptions.OrderBy = new Order[] { new Order() { Column = "ID", Type = OrderType.Ascending } };

            return queryOptions;
        }

        /// <summary>
        /// The URI is rewritten only when at least one raw option is present; the count flag is
        /// added either way, and the result is always parsed against a model built for T.
        /// </summary>
        public ODataQueryOptions<T> Transform<T>(ODataQueryOptions query,
            Dictionary<string, Func<string, string>> propsMapping, bool includeTotalCount = false) where T : class
        {
            var requestUri = query.Request.RequestUri;

            if (HasQueryOptions(query.RawValues))
            {
                requestUri = this.Normalization(query.Request.RequestUri, typeof(T));
                requestUri = this.ReplaceUriProperties(requestUri, propsMapping);
            }

            if (includeTotalCount)
            {
                requestUri = this.SetTotalCountAttribute(requestUri);
            }

            return this.GenerateODataOptions<T>(requestUri);
        }

        /// <summary>
        /// Adds $count=true unless the query text already contains "$count" in any letter case; an
        /// occurrence inside another option's value also counts as present. For example "?$top=10"
        /// becomes "?$top=10&amp;$count=true".
        /// </summary>
        private Uri SetTotalCountAttribute(Uri originalRequestUri)
        {
            const string odatacountreplace = "$count";
            string query = originalRequestUri.Query;

            if (query.IndexOf(odatacountreplace, StringComparison.OrdinalIgnoreCase) == -1)
            {
                var collectionQuery = originalRequestUri.ParseQueryString();

                collectionQuery.Add(odatacountreplace, "true");

                // Values are decoded by ParseQueryString, so each is re-escaped with
                // EscapeDataString before rejoining; keys are written back as they are.
                IEnumerable<string> querycollection =
                    from e in collectionQuery.Cast<string>()
                    select e + "=" + Uri.EscapeDataString(collectionQuery[e]);
                string querystr = string.Join("&", querycollection);

                UriBuilder builder = new UriBuilder(originalRequestUri);
                builder.Query = querystr;
                return new Uri(builder.ToString());
            }

            return originalRequestUri;
        }

        private Uri Normalization(Uri originalRequestUri, Type type)
        {
            var originalQuery = originalRequestUri.Query;
            var replaceQuery = originalQuery;
            var wholeNormalized = originalRequestUri.AbsoluteUri.Replace(originalQuery, replaceQuery);
            // Strips an empty filter of the form "$filter=()" from anywhere in the absolute URI.
            wholeNormalized = wholeNormalized.Replace("$filter=()", string.Empty);
            return new Uri(wholeNormalized);
        }

        /// <summary>
        /// Wraps the URI in a GET request so ODataQueryOptions&lt;T&gt; parses its query string
        /// against the model for T.
        /// </summary>
        private ODataQueryOptions<T> GenerateODataOptions<T>(Uri requestUri) where T : class
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri);
            ODataQueryContext context = this.CreateOdataContext<T>();
            ODataQueryOptions<T> options = new ODataQueryOptions<T>(context, request);

            return options;
        }

        private bool HasQueryOptions(ODataRawQueryOptions opts)
        {
            // True when any of the nine raw options, $count through $top, is present.
            return opts.Count != null
                   || opts.Expand != null
                   || opts.Filter != null
                   || opts.Format != null
                   || opts.OrderBy != null
                   || opts.Select != null
                   || opts.Skip != null
                   || opts.SkipToken != null
                   || opts.Top != null;
        }

        private Uri ReplaceUriProperties(Uri originalRequestUri, Dictionary<string, Func<string, string>> propsMapping)
        {
            if (propsMapping == null || propsMapping.Keys.Count == 0) return originalRequestUri;

            var originalQuery = originalRequestUri.Query;
            var replaceQuery = originalQuery;

            foreach (KeyValuePair<string, Func<string, string>> entry in propsMapping)
            {
                // Each key is matched case-insensitively with the current culture; when it occurs,
                // its function rewrites the whole query string. Entries run in dictionary
                // enumeration order, each seeing the previous one's output.
                if (replaceQuery.IndexOf(entry.Key, StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    replaceQuery = entry.Value.Invoke(replaceQuery);
                }
            }

            // Substitutes the rewritten query for the original query text within the absolute URI.
            var wholeNormalized = originalRequestUri.AbsoluteUri.Replace(originalQuery, replaceQuery);

            return new Uri(wholeNormalized);
        }

        /// <summary>
        /// Builds a new convention model on every call, with one entity set named after the type
        /// and the type's namespace as the model namespace.
        /// </summary>
        private ODataQueryContext CreateOdataContext<TNew>() where TNew : class
        {
            var modelType = typeof(TNew);

            ODataModelBuilder odataModelBuilder = new ODataConventionModelBuilder();
            odataModelBuilder.EntitySet<TNew>(modelType.Name);
            odataModelBuilder.Namespace = modelType.Namespace;

            ODataQueryContext context = new ODataQueryContext(odataModelBuilder.GetEdmModel(), modelType,
                new ODataPath());

            return context;
        }
    }
}
