using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Pilot.Tests
{
    /// <summary>
    /// Start screen jobs behind the licence check: the form is built by its own constructor and the
    /// job methods run as the list box's OK would run them (the licence check at the end of
    /// FRM_First_Load is not part of these paths).
    /// </summary>
    [Collection("Pilot")]
    public class FirstScreenTests
    {
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Field(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }

        [Fact]
        public void Picking_a_site_sets_it_and_its_first_design()
        {
            using (var frm = new garviLor.FRM_First())
            {
                frm.GetType().GetField("m_entity", Any).SetValue(frm, zendeNia.Global.Entity.Baustelle);
                frm.GetType().GetField("baustelleNew", Any).SetValue(frm, GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle);
                var list = (jaltaVan.garviLorListBox_Edit)Field(frm, "LISTBOX_Edit");
                list.SelectedString = "B";
                frm.GetType().GetMethod("SelectFinishedEntity", Any).Invoke(frm, null);

                Assert.Equal("B", GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name);
                Assert.Equal("B", ((Label)Field(frm, "LBL_Baustelle")).Text);
                Assert.Equal("D", ((Label)Field(frm, "LBL_Entwurf")).Text);
            }
        }
    }
}
