using System.IO;
using System.Linq;
using Enterprise.Tests.FppArchivi;
using FpBIM.IfcExport;
using FpBIM.Model;
using Xbim.Ifc;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xunit;

namespace Enterprise.Tests.FpBIM
{
    public class IfcExportTests
    {
        /// <summary>
        /// Export of a job into its IFC file: each window and door matched to its job item gets
        /// name, description, overall size in model units (feet here), the Pset_FpPro values
        /// (an existing value is overwritten, the missing ones are added) and the perimeter, area
        /// and weight quantities; the file is saved over itself.
        /// </summary>
        [Fact]
        public void ExportsTheJobItemsIntoItsIfcFile()
        {
            using (var db = new ArchiviTestDb("fp_test_fpbim", "JOB_PATH={DIR}/jobs\r\nTMP_PATH={DIR}/\r\n"))
            {
                string ifc = Path.Combine(db.Dir, "house.ifc");
                File.WriteAllText(ifc, SampleIfc.Text);
                SampleJob.Write(Path.Combine(db.Dir, "jobs"), "JOBIFC");
                long job = db.Insert("INSERT INTO StatoCommesse (NomeCommessa, IfcFile) VALUES ('JOBIFC', @f)", "@f", ifc);
                foreach (var s in new[] { new[] { "1", "SERIE-A", "#100" }, new[] { "2", "SERIE-A", "#101" }, new[] { "3", "SERIE-D", "#102" } })
                    db.Insert("INSERT INTO stato_commesse_strutture (stato_commesse_id, label, SerieProfili, IfcID) VALUES (@j, @l, @s, @i)",
                              "@j", job, "@l", s[0], "@s", s[1], "@i", s[2]);

                var export = new IfcExport("JOBIFC");
                Assert.Equal(3, export.ListFpProItems.Count);
                export.ExportData();

                var model = IfcStore.Open(ifc);
                const double foot = 0.3048;

                var w1 = (IfcWindow)model.Instances[100];
                Assert.Equal("1", (string)w1.Name.Value);
                Assert.Equal("Kitchen window", (string)w1.Description.Value);
                Assert.Equal(1.5 / foot, (double)w1.OverallHeight.Value, 6);
                Assert.Equal(1.2 / foot, (double)w1.OverallWidth.Value, 6);
                var pset = w1.PropertySets.Single(p => (string)p.Name.Value == "Pset_FpPro");
                var values = pset.HasProperties.Cast<IfcPropertySingleValue>().ToDictionary(p => (string)p.Name, p => (string)p.NominalValue.Value);
                Assert.Equal("SERIE-A", values[ItemProperties.SERIE]);
                Assert.Equal("WOOD, W1, Oak", values[ItemProperties.TRATT_INT]);
                Assert.Equal("RAL, 9010, White", values[ItemProperties.TRATT_EXT]);
                Assert.Equal("JOBIFC", values[ItemProperties.NOME_COMM]);
                // The existing perimeter is converted with the unit's factor, in feet.
                var perimeter = w1.PhysicalSimpleQuantities.OfType<IfcQuantityLength>().Single(q => (string)q.Name == ItemMeasures.PERIMETER);
                Assert.Equal(5.4 / foot, (double)perimeter.LengthValue, 6);
                var weight = w1.PhysicalSimpleQuantities.OfType<IfcQuantityWeight>().Single();
                Assert.Equal(42.5, (double)weight.WeightValue);
                Assert.Equal(1.8 / (foot * foot), (double)w1.PhysicalSimpleQuantities.OfType<IfcQuantityArea>().Single().AreaValue, 6);

                // The second window had no property set and no quantities: they are added.
                var w2 = (IfcWindow)model.Instances[101];
                Assert.Equal("Bath window", (string)w2.Description.Value);
                Assert.Equal(4, w2.PropertySets.Single().HasProperties.Count);
                Assert.Equal(3, w2.PhysicalSimpleQuantities.Count());
                Assert.Equal(3.0 / foot, (double)w2.PhysicalSimpleQuantities.OfType<IfcQuantityLength>().Single().LengthValue, 6);

                var door = (IfcDoor)model.Instances[102];
                Assert.Equal("3", (string)door.Name.Value);
                Assert.Equal(2.1 / foot, (double)door.OverallHeight.Value, 6);
                Assert.Equal("SERIE-D", door.PropertySets.Single().HasProperties.Cast<IfcPropertySingleValue>()
                    .Single(p => (string)p.Name == ItemProperties.SERIE).NominalValue.Value);

                // The rest of the file is kept: the project and the units.
                Assert.Contains("#30=IFCPROJECT('0YvctVUKr0kugbFTf53O9L',#1,'House',$,$,$,$,$,#29);", File.ReadAllText(ifc));
                model.Close();
            }
        }
    }
}
