/*
 * Tests drive VisionHost end to end: each one builds a host with or without the feature toggle,
 * and most run discovery on system.xml through SystemApiBackEnd before reading items back as text
 * lines through Describe, Pane, Palette or Save. Run gives the shared setup and Describe picks one
 * item by name. Assertions compare whole line lists or exact lines, so the wording, order and
 * two-space indentation of the host's output all matter.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ExampleHost;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.Vision.SystemDesign.SystemModel;
using Xunit;

namespace ExampleHost.Tests
{
    /// <summary>
    /// The plug-in's jobs, run through the example host on example/system.xml. The toggle setting
    /// is process-wide, so the tests stay in this one class, which runs them one at a time.
    /// </summary>
    public class VisionHostTests
    {
        /// <summary>
        /// Given to every host that should compose the vision hardware; the toggle-off case passes
        /// an empty list instead.
        /// </summary>
        private const string Toggle = "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport";

        /// <summary>
        /// Builds a toggle-on host and runs it on system.xml, loaded by a relative path that
        /// resolves against the test run's current directory.
        /// </summary>
        private static VisionHost Run()
        {
            var host = new VisionHost(new[] { Toggle });
            host.Run(SystemApiBackEnd.Load(XDocument.Load("system.xml")));
            return host;
        }

        /// <summary>
        /// Single throws if no item, or more than one item, has the name, which fails the test
        /// before any line is compared.
        /// </summary>
        private static string[] Describe(VisionHost host, string name) => host.Describe(host.Items.Single(i => i.Name == name)).ToArray();

        [Fact]
        public void ComposesTheVisionHardwareOnlyWithItsToggleOn()
        {
            // With no toggles, the host names the missing toggle and composes no catalog items, so
            // the palette is empty and the toggle line ends in "off".
            var off = new VisionHost(new string[0]);
            Assert.Equal(Toggle, off.MissingToggle);
            Assert.Equal(0, off.CatalogItemCount);
            Assert.Empty(off.Palette());
            Assert.EndsWith("off", off.ToggleLines().Single());

            var on = new VisionHost(new[] { Toggle });
            Assert.Null(on.MissingToggle);
            // These counts pin the composed set, so adding or removing a catalog item or service
            // builder changes them.
            Assert.Equal(8, on.CatalogItemCount);
            Assert.Equal(2, on.ServiceBuilderCount);
            Assert.EndsWith("on", on.ToggleLines().Single());
        }

        [Fact]
        public void PaletteListsEachCategoryByWeightThenNameWithoutTheConnector()
        {
            // Categories are unindented lines, each followed by its items indented two spaces as
            // weight then display name; the two 0.2 entries are ordered by name, so Built-In
            // Camera comes before NI PCIe-1427.
            Assert.Equal(
                new[]
                {
                    "DesktopMachineVisionPaletteCategory", "  0 GigE Vision IP Camera", "  0.1 USB Camera", "  0.2 Built-In Camera",
                    "  0.2 NI PCIe-1427", "  0.4 NI PCIe-1433", "  0.5 NI PCIe-1437", "PxiMachineVisionPaletteCategory", "  0 NI PXIe-1435"
                },
                new VisionHost(new[] { Toggle }).Palette());
        }

        [Fact]
        public void CatalogBuildsAGrabberAndACamera()
        {
            var host = new VisionHost(new[] { Toggle });
            var grabber = host.Describe(host.Build(PCIE1433CatalogItem.Name)).ToArray();
            Assert.Equal("PCIE1433 \"NI PCIe-1433\" kind Vision.PCIeFrameGrabberModule catalog item PCIE1433", grabber[0]);
            Assert.Contains("  connector DesktopSlot \"Desktop slot\" port DesktopSlot direction none required False selectable False", grabber);
            // The display name "Camera Link connector 0" shows index 0 put in place of the "{0}"
            // placeholder when the connector is attached.
            Assert.Contains("  connector CameraLinkConnector \"Camera Link connector 0\" port Vision.CameraLinkConnector direction Out required False selectable True", grabber);

            var camera = host.Describe(host.Build(EthernetCameraCatalogItem.Name)).ToArray();
            Assert.Equal("EthernetCamera \"GigE Vision IP Camera\" kind Vision.EthernetCamera catalog item EthernetCamera", camera[0]);
            Assert.Contains("  connector Ethernet \"Ethernet\" port EthernetPort direction In required True selectable False", camera);
            // The grabber and the camera carry the same fixed reset, self-test, calibration and
            // soft front panel values.
            foreach (var lines in new[] { grabber, camera })
            {
                Assert.Contains("  SupportedResetModes = 0", lines);
                Assert.Contains("  SupportedSelfTestModes = 0", lines);
                Assert.Contains("  SupportsSelfCalibration = False", lines);
                Assert.Contains("  SupportedSoftFrontPanels = NationalInstruments.InstrumentFramework.Camera", lines);
            }
        }

        [Fact]
        public void DiscoveryMakesEachCameraKindAndSkipsTheRest()
        {
            // Only items whose names start with "cam" are kept, and the expected list follows the
            // order of Items.
            var discovered = Run().Items.Where(i => i.Name.StartsWith("cam")).Select(i => i.Name + " " + i.Kind);

            // cam3 lacks IsProductNI and cam6, cam7 and cam8 are an NI product, absent, and on
            // another driver bus: all are skipped, and cam4 after cam3 is still found.
            Assert.Equal(
                new[] { "cam0 Vision.UsbCamera", "cam1 Vision.EthernetCamera", "cam2 Vision.EthernetCamera", "cam4 Vision.BuiltInCamera", "cam5 Vision.BuiltInCamera" },
                discovered);
        }

        [Fact]
        public void ResourceChangesCopyDriverAttributesIntoGrabbersAndGigECameras()
        {
            // After Run, the grabber holds the PCI and driver values copied from its resource.
            var host = Run();
            var grabber = Describe(host, "PCIE1433");
            foreach (var value in new[] { "PciBus = 3", "PciDevice = 1", "SignalType = Camera Link Full", "OnBoardMemory = 512 MB", "MaxPcieLaneWidth = x4", "CurrentPcieLinkSpeed = 250 MB/sec" })
            {
                Assert.Contains("  " + value, grabber);
            }

            var camera = Describe(host, "cam1");
            Assert.Contains("  Hostname = gige-line-1", camera);
            Assert.Contains("  IPv4Address = 192.0.2.10", camera);
            // cam0 is a USB camera, so no PCI or network attribute may appear on it.
            Assert.DoesNotContain(Describe(host, "cam0"), line => line.StartsWith("  PciBus") || line.StartsWith("  Hostname") || line.StartsWith("  IPv4Address"));
        }

        [Fact]
        public void AnAddressThatDoesNotParseGivesNoAddress()
        {
            // cam2 is still discovered as an Ethernet camera, but its address does not parse, so
            // no IPv4Address line is written for it.
            Assert.DoesNotContain(Describe(Run(), "cam2"), line => line.StartsWith("  IPv4Address"));
        }

        [Fact]
        public void PaneShowsGrabberRowsByWeightAndGigERowsWithoutDocumentation()
        {
            // Grabber rows follow weight rather than name, and a Documentation section comes after
            // Identity; the GigE camera pane has no Documentation section.
            var host = Run();
            Assert.Equal(
                new[]
                {
                    "Identity", "  Name: PCIE1433", "  PCI Bus: 3", "  PCI Device: 1", "  Onboard memory: 512 MB", "  Signal type: Camera Link Full",
                    "  Current PCIe lane width: x4", "  Maximum PCIe lane width: x4", "  Current PCIe link speed: 250 MB/sec",
                    "  Maximum PCIe link speed: 250 MB/sec", "Documentation"
                },
                host.Pane(host.Items.Single(i => i.Name == "PCIE1433")));
            Assert.Equal(new[] { "Identity", "  Name: cam1", "  Hostname: gige-line-1", "  IPv4 Address: 192.0.2.10" }, host.Pane(host.Items.Single(i => i.Name == "cam1")));
            // A USB camera pane holds only the Identity heading and the name row.
            Assert.Equal(new[] { "Identity", "  Name: cam0" }, host.Pane(host.Items.Single(i => i.Name == "cam0")));
        }

        [Fact]
        public void PaneShowsNotAvailableForAMissingValue()
        {
            var host = Run();
            // cam2 has no hostname value, so the row stays and shows the placeholder text.
            Assert.Contains("  Hostname: Not available", host.Pane(host.Items.Single(i => i.Name == "cam2")));
        }

        [Fact]
        public void GrabbersNeedTheDriverPackagesAndVisionItemsNeverShowGeneratedNames()
        {
            var host = Run();
            var grabber = Describe(host, "PCIE1433");
            Assert.Contains("  hardware name display NeverShowGeneratedName", grabber);
            // The grabber needs two packages; the runtime package lists only Windows7_32 as its
            // platform.
            Assert.Contains("  required software ni-imaqdx \"NI Frame Grabbers\" 18.0 or later, required True, platforms Windows7_32, Windows7_64", grabber);
            Assert.Contains("  required software ni-imaqdx-runtime \"NI Frame Grabbers Runtime\" 18.0 or later, required True, platforms Windows7_32", grabber);

            var camera = Describe(host, "cam1");
            Assert.Contains("  hardware name display NeverShowGeneratedName", camera);
            Assert.Contains("  required software none", camera);
        }

        [Fact]
        public void SavedValuesLoadBack()
        {
            // The fresh host loads the saved document without running discovery, so matching lines
            // show that the values themselves survive the round trip.
            var saved = Run();
            var loaded = new VisionHost(new[] { Toggle });
            loaded.Load(saved.Save());
            foreach (var name in new[] { "PCIE1433", "cam1" })
            {
                Assert.Equal(Describe(saved, name), Describe(loaded, name));
            }
        }

        [Fact]
        public void LoadRefusesAVersionOutsideTheSchemaRange()
        {
            // One version lower and one higher than 5.1.0f0 are both refused, and the message
            // names both the bad version and 5.1.0f0.
            foreach (var version in new[] { "5.0.0f0", "6.0.0f0" })
            {
                // A fresh document is saved for each version, so the edit from the first pass does
                // not carry into the second.
                var document = Run().Save();
                // Only the Version attribute of the Namespace element changes; everything else in
                // the document still matches a valid save.
                document.Root.Element("Namespace").SetAttributeValue("Version", version);
                var refused = Assert.Throws<InvalidDataException>(() => new VisionHost(new[] { Toggle }).Load(document));
                Assert.Contains(version, refused.Message);
                Assert.Contains("5.1.0f0", refused.Message);
            }
        }
    }
}
