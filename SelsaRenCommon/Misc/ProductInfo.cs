/*
 * Reads version, company and product name from the application assembly's metadata. An assembly
 * set by SetApplicationAssembly takes precedence; without one it falls back to the entry assembly
 * and then to the assembly that holds this class.
 */
using System;
using System.Reflection;

namespace SelsaRen.Common.Misc
{
    /// <summary>Name, company and version of the running product, read from its application assembly.</summary>
    public static class ProductInfo
    {
        private static Assembly s_assembly;

        public static void SetApplicationAssembly(Assembly assembly)
        {
            s_assembly = assembly;
        }

        private static Assembly ApplicationAssembly
        {
            // GetEntryAssembly returns null when the process was started from unmanaged code,
            // hence the last fallback.
            get { return s_assembly ?? Assembly.GetEntryAssembly() ?? typeof(ProductInfo).Assembly; }
        }

        public static Version Version
        {
            get { return ApplicationAssembly.GetName().Version; }
        }

        public static string CompanyName
        {
            get
            {
                AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(ApplicationAssembly, typeof(AssemblyCompanyAttribute));
                // A missing or empty company attribute gives the fixed default name.
                return company == null || string.IsNullOrEmpty(company.Company) ? "SelsaRen" : company.Company;
            }
        }

        public static string ProductName
        {
            get
            {
                AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(ApplicationAssembly, typeof(AssemblyProductAttribute));
                // Unlike the company, an empty product attribute is returned as is; only a missing
                // one falls back to the assembly's simple name.
                return product == null ? ApplicationAssembly.GetName().Name : product.Product;
            }
        }
    }
}
