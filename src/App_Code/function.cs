/*
 * Marks the current response as not cacheable and not to be stored, so each request renders fresh.
 */
using System;
using System.Web;

namespace EvreTix.Common
{
    public class function
    {
        //页面不缓存
        public static void SetPageNoCache()
        {
            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            HttpContext.Current.Response.Cache.SetNoStore();
        }
    }
}
