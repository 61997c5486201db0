using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;

namespace VALSATRA.LISWeb
{
    /// <summary>
    /// Finds the views that are compiled into this assembly by the PageVirtualPath attribute of
    /// each view class, and hands the same classes to WebPages so that a view's Layout resolves.
    /// </summary>
    public class CompiledViewEngine : VirtualPathProviderViewEngine, IVirtualPathFactory
    {
        private readonly Dictionary<string, Type> _views;

        public CompiledViewEngine(Assembly assembly)
        {
            _views = assembly.GetTypes()
                .Where(t => typeof(WebViewPage).IsAssignableFrom(t))
                .SelectMany(t => t.GetCustomAttributes(typeof(PageVirtualPathAttribute), false)
                    .Cast<PageVirtualPathAttribute>()
                    .Select(a => new { a.VirtualPath, Type = t }))
                .ToDictionary(v => v.VirtualPath, v => v.Type, StringComparer.OrdinalIgnoreCase);
            MasterLocationFormats = ViewLocationFormats = PartialViewLocationFormats = new[]
            {
                "~/Views/{1}/{0}.cshtml",
                "~/Views/Shared/{0}.cshtml"
            };
        }

        public static void Register(ViewEngineCollection engines)
        {
            var engine = new CompiledViewEngine(typeof(CompiledViewEngine).Assembly);
            engines.Insert(0, engine);
            VirtualPathFactoryManager.RegisterVirtualPathFactory(engine);
        }

        public bool Exists(string virtualPath)
        {
            return _views.ContainsKey(VirtualPathUtility.ToAppRelative(virtualPath));
        }

        public object CreateInstance(string virtualPath)
        {
            Type type;
            return _views.TryGetValue(VirtualPathUtility.ToAppRelative(virtualPath), out type) ? Activator.CreateInstance(type) : null;
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return Exists(virtualPath);
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return new CompiledView(this, partialPath);
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return new CompiledView(this, viewPath);
        }

        private class CompiledView : IView
        {
            private readonly CompiledViewEngine _engine;

            private readonly string _virtualPath;

            public CompiledView(CompiledViewEngine engine, string virtualPath)
            {
                _engine = engine;
                _virtualPath = virtualPath;
            }

            public void Render(ViewContext viewContext, TextWriter writer)
            {
                var page = (WebViewPage)_engine.CreateInstance(_virtualPath);
                page.VirtualPath = _virtualPath;
                page.ViewContext = viewContext;
                page.ViewData = viewContext.ViewData;
                page.InitHelpers();
                page.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, null);
            }
        }
    }
}
