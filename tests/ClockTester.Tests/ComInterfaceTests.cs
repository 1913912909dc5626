using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace ClockTester.Tests
{
    public class ComInterfaceTests
    {
        /// <summary>
        /// The program declares only the OPC and Excel members it calls, so their vtable slots are
        /// not the servers'. Each interface with members of its own must be a dispinterface, so
        /// that every call goes through IDispatch by its DispId.
        /// </summary>
        [Fact]
        public void OpcAndExcelInterfacesAreCalledByDispId()
        {
            Type[] types;
            try { types = typeof(Cognex).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types; } // WPF's types do not load under Mono

            Type[] declaring = types
                .Where(t => t != null && t.IsInterface && t.IsImport
                    && t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Any())
                .ToArray();

            Assert.Equal(9, declaring.Length);
            Assert.All(declaring, t => Assert.Equal(ComInterfaceType.InterfaceIsIDispatch,
                t.GetCustomAttribute<InterfaceTypeAttribute>()?.Value));
        }
    }
}
