/*
 * Parses the command line, composes a VisionHost and prints its feature toggles. It stops early
 * with a hint when the vision hardware's toggle is off; otherwise it prints the composition counts
 * and the palette. It then fills the host's items, either from a saved document or by running
 * discovery over an input file. Finally it prints each item and, if asked, saves them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SystemApi.SystemManagement;

namespace ExampleHost
{
    /// <summary>
    /// Reads the command line, runs the host and prints what it got.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Usage: [--feature NAME]... [INPUT.xml] [--save FILE] [--load FILE].
        /// </summary>
        public static int Main(string[] args)
        {
            var features = new List<string>();
            string input = null, save = null, load = null;
            // Each flag consumes the argument after it; any other argument is taken as the input
            // file, so the last one wins.
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--feature": features.Add(args[++i]); break;
                    case "--save": save = args[++i]; break;
                    case "--load": load = args[++i]; break;
                    default: input = args[i]; break;
                }
            }

            var host = new VisionHost(features);
            Console.WriteLine("Feature toggles");
            host.ToggleLines().ToList().ForEach(Console.WriteLine);
            if (host.MissingToggle != null)
            {
                Console.WriteLine($"The vision hardware needs feature toggle {host.MissingToggle}: run with --feature {host.MissingToggle}.");
                // Exits with 0 even here, since a switched-off toggle is reported as guidance and
                // not as failure.
                return 0;
            }

            Console.WriteLine($"Composed {host.CatalogItemCount} catalog items, {host.KindCount} kinds and {host.ServiceBuilderCount} service builders registering {host.Services.Count} services");
            Console.WriteLine("Palette");
            foreach (var line in host.Palette())
            {
                Console.WriteLine("  " + line);
            }

            try
            {
                // --load takes precedence over an input file; with neither given, Items stays
                // empty and only the headings print.
                if (load != null)
                {
                    host.Load(XDocument.Load(load));
                }
                else if (input != null)
                {
                    host.Run(SystemApiBackEnd.Load(XDocument.Load(input)));
                }
            }
            catch (InvalidDataException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }

            Console.WriteLine("Items");
            foreach (var item in host.Items)
            {
                host.Describe(item).ToList().ForEach(line => Console.WriteLine("  " + line));
            }

            // Saving happens after loading or discovery, so the file holds whatever items those
            // produced.
            if (save != null)
            {
                host.Save().Save(save);
                Console.WriteLine($"Saved {host.Items.Count} items to {save}");
            }

            return 0;
        }
    }
}
