/*
 * Builds a description lookup over TestEnum and prints two of its entries to the console, then
 * waits for Enter before the program exits.
 */
using System;

namespace EnumDescripions.Example
{
    class Program
    {
        static void Main(string[] args)
        {
            var dict = new EnumDescripionDictionary<TestEnum>();

            Console.WriteLine();
            // Nop carries a Description attribute and Configuration has none, so these lines show
            // both cases.
            Console.WriteLine("Value: {0}\tDesc: '{1}'", TestEnum.Nop, dict[TestEnum.Nop]);
            Console.WriteLine("Value: {0}\tDesc: '{1}'", TestEnum.Configuration, dict[TestEnum.Configuration]);
            Console.WriteLine();

            Console.WriteLine("Press Enter to exit.");
            Console.ReadLine();
        }
    }
}
