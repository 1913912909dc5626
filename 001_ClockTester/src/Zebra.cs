/*
 * Empty class with no state; its only member is a parameterless constructor.
 */
using System.Management;
using System.Windows;
using System.Windows.Controls;
using Com.SharpZebra;
using Com.SharpZebra.Commands;
using ClockTester.Labels;

namespace ClockTester
{
    class Zebra
    {
        public Zebra()
        {
        }
    }
}
