using System;
using System.Collections.Generic;
using System.Threading;
using liNear.Common.Issues;
using pelriVio.CadWrapper;
using pelriVio.Revit.Framework;
using RevitCadWrapper;
using Xunit;
using Module = CADWrapper.enModuletype;

namespace RevitCadWrapperCS.Tests
{
    public class RuleTests
    {
        // One module type under its three names, by discipline letter.
        [Theory]
        [InlineData("H", Module.eHeating, Module.emHeating, Module.mtNetHeizung)]
        [InlineData("AW", Module.eAwPlan, Module.emWasteWater, Module.mtNetAbw)]
        [InlineData("L", Module.eElectro, Module.emVENTILATION, Module.mtNetLuft)]
        [InlineData("G", Module.eRubbishRemoval, Module.emGAS, Module.mtNetGas)]
        [InlineData("K", Module.eKitchen, Module.emCOOLING, Module.mtNetKlte)]
        [InlineData("B", Module.eNForms, Module.emSPRINKLER, Module.mtNetSprinkler)]
        public void DisciplineTable(string discipline, Module e, Module em, Module mtNet)
        {
            ModuleType module = ModuleType.TryGetModuleTypeFromDiscipline(discipline);

            Assert.Equal(discipline, module.Key);
            Assert.Equal(new[] { (int)e, (int)e, (int)e }, new[] { module.Index, (int)em, (int)mtNet });
            Assert.True(module.Equals(ModuleType.AnalyseModules[Array.FindIndex(ModuleType.AnalyseModules, m => m.Key == discipline)]));
        }

        // The issue group of each module type; one the switch does not know has none.
        [Theory]
        [InlineData(Module.eHeating, "B16BDC21-4D0E-4D09-B8D7-DD6428FC78B1", "H", "Analyse Heating")]
        [InlineData(Module.eTwPlan, "508F97D0-16B3-461F-A1A1-27C1D4AAF597", "TW", "Analyse Potable Water")]
        [InlineData(Module.eAwPlan, "5C1C8E22-B338-40BB-95DA-1042254E8052", "AW", "Analyse Waste Water")]
        [InlineData(Module.eElectro, "9E3E7915-0668-410C-AD1D-3BEF29810F0A", "L", "Analyse Ventilation")]
        [InlineData(Module.eRubbishRemoval, "75BC91AF-F0C8-4D2A-9948-DF69B0B0D7F2", "G", "Analyse Gas")]
        [InlineData(Module.eKitchen, "32715F9B-8D0B-4C2D-9B9A-EC32A6B9B83F", "K", "Analyse Cooling")]
        [InlineData(Module.eNForms, "4B02A155-5EAB-4CCE-BB69-D30E2C4275F2", "B", "Analyse Sprinkler")]
        [InlineData(Module.mtNetPa, "00000000-0000-0000-0000-000000000000", "", "")]
        public void GroupGuidAndDisciplineSwitch(Module moduleType, string group, string discipline, string displayName)
        {
            var reporter = new IssueReporterImpl();
            IssueGroupRegisteredEventArgs registered = null;
            IssuesReportedEventArgs reported = null;
            reporter.IssueGroupRegistered += (s, e) => registered = e;
            reporter.IssuesReported += (s, e) => reported = e;

            reporter.ReportIssues(moduleType, new List<IssueReport>());

            Assert.Equal(new Guid(group), registered.GroupId);
            Assert.Equal(new[] { discipline }, registered.Disciplines);
            Assert.Equal(displayName, registered.GroupDisplayName);
            Assert.Equal(new Guid(group), reported.GroupId);
        }

        // A task runs at once only on the host's thread once the host has run the dispatcher's event; else it waits for idling.
        [Fact]
        public void DispatcherImmediateVersusQueued()
        {
            using var host = new Host();
            var dispatcher = host.Get<IRevitDispatcher>();
            var ran = new List<string>();

            Assert.False(dispatcher.Invoke(app => ran.Add("never")));
            Assert.False(dispatcher.BeginInvoke(app => ran.Add("before idling")));
            host.Idle();
            Assert.Equal(new[] { "before idling" }, ran);

            bool begunElsewhere = true;
            var thread = new Thread(() => begunElsewhere = dispatcher.BeginInvoke(app => ran.Add("other thread")));
            thread.Start();
            thread.Join();
            Assert.False(begunElsewhere);
            Assert.True(dispatcher.BeginInvoke(app => ran.Add("host thread")));
            Assert.Equal(new[] { "before idling", "host thread" }, ran);

            host.Idle();
            Assert.Equal("other thread", ran[2]);
        }
    }
}
