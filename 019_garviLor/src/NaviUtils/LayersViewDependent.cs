/*
 * Keeps a frozen flag for each pair of layer name and view. The constructor seeds the flags for
 * the terrain layers from a fixed table keyed by terrain source and view. Edit then sets or adds
 * the flag for any layer in one view, and GetLayerVisibility returns the flags stored for one
 * view. State lives in each instance, so changes made through Edit show only in lists drawn from
 * the same object.
 */
using System;
using System.Collections.Generic;
using talreLia;

namespace NaviUtils
{
    public class LayersViewDependent
    {
        // set view dependent layer "Pilot" viasibility depending on dgm source and active view
        private Dictionary<Tuple<eDgm, eView>, bool> dPilotLayerStates = 
            new Dictionary<Tuple<eDgm, eView>, bool> 
            { 
                {new Tuple<eDgm, eView>(eDgm._1, eView.e3dCockpit),     false }, 
                {new Tuple<eDgm, eView>(eDgm._2, eView.e3dCockpit),     false },
                {new Tuple<eDgm, eView>(eDgm.eOwn, eView.e3dCockpit),   true },
                {new Tuple<eDgm, eView>(eDgm.eVector, eView.e3dCockpit),true },
                {new Tuple<eDgm, eView>(eDgm.eShovelLayer, eView.e3dCockpit), true },

                {new Tuple<eDgm, eView>(eDgm._1, eView.eFromTop),       true},
                {new Tuple<eDgm, eView>(eDgm._2, eView.eFromTop),       true},
                {new Tuple<eDgm, eView>(eDgm.eOwn, eView.eFromTop),     true},
                {new Tuple<eDgm, eView>(eDgm.eVector, eView.eFromTop),  true},
                {new Tuple<eDgm, eView>(eDgm.eShovelLayer, eView.eFromTop),  true},
  
                {new Tuple<eDgm, eView>(eDgm._1, eView.eProfileLongX),  true},
                {new Tuple<eDgm, eView>(eDgm._2, eView.eProfileLongX),  true},
                {new Tuple<eDgm, eView>(eDgm.eOwn, eView.eProfileLongX),true},
                {new Tuple<eDgm, eView>(eDgm.eVector, eView.eProfileLongX), true},
                {new Tuple<eDgm, eView>(eDgm.eShovelLayer, eView.eProfileLongX), true},

                {new Tuple<eDgm, eView>(eDgm._1, eView.eProfileCrossY), true},
                {new Tuple<eDgm, eView>(eDgm._2, eView.eProfileCrossY), true},
                {new Tuple<eDgm, eView>(eDgm.eOwn, eView.eProfileCrossY), true},
                {new Tuple<eDgm, eView>(eDgm.eVector, eView.eProfileCrossY), true},
                {new Tuple<eDgm, eView>(eDgm.eShovelLayer, eView.eProfileCrossY), true},

                {new Tuple<eDgm, eView>(eDgm._1, eView.eChart1),        true},
                {new Tuple<eDgm, eView>(eDgm._2, eView.eChart1),        true},
                {new Tuple<eDgm, eView>(eDgm.eOwn, eView.eChart1),      true},
                {new Tuple<eDgm, eView>(eDgm.eVector, eView.eChart1),   true},
                {new Tuple<eDgm, eView>(eDgm.eShovelLayer, eView.eChart1), true},
            };

        // save states of all layers depending on view
        private Dictionary<Tuple<string, eView>, bool> dAllLayerStates = new Dictionary<Tuple<string, eView>, bool>();

        // dictionary with names of terrain layers
        private Dictionary<eDgm, string> m_dgmLayerNames = new Dictionary<eDgm, string>()
        {
            { eDgm.eNotExisting, string.Empty},
            { eDgm._1, "GalvoNix_DGM1"},
            { eDgm._2, "GalvoNix_DGM2"},
            { eDgm.eOwn, "OBMENO_Own_DGM"},
            { eDgm.eVector, "OBMENO_Ebene"},
            { eDgm.eShovelLayer, "OBMENO_Schuettlage"}
        };

        
        /// <summary>
        /// Field initializers have run by now, so both tables are filled. Each terrain source
        /// except eNotExisting is paired with five views, giving 5 × 5 = 25 entries under the layer
        /// names from m_dgmLayerNames, with the pilot table's value stored as the flag; in the 3D
        /// cockpit the two DGM layers start at false and the rest at true.
        /// </summary>
        public LayersViewDependent()
        {
            dAllLayerStates.Clear();

            foreach (eDgm dgm in this.m_dgmLayerNames.Keys)
            {
                // eNotExisting maps to an empty layer name and has no rows in the pilot table, so
                // it is skipped.
                if (dgm == eDgm.eNotExisting) continue;

                HashSet<eView> views = new HashSet<eView>();
                views.Add(eView.e3dCockpit);
                views.Add(eView.eFromTop);
                views.Add(eView.eProfileLongX);
                views.Add(eView.eProfileCrossY);
                views.Add(eView.eChart1);

                foreach (eView view in views)
                {
                    // Every source in m_dgmLayerNames needs a pilot table row for each of the five
                    // views, or the indexer throws; two sources sharing one layer name would make
                    // Add throw on the duplicate key.
                    this.dAllLayerStates.Add(new Tuple<string,eView>(this.m_dgmLayerNames[dgm], view),
                        this.dPilotLayerStates[new Tuple<eDgm, eView>(dgm, view)]);
                }
            }
        }

        // edit layer visibility
        public void Edit(eView view, string layerName, bool frozen)
        {
            // Tuple keys compare by value, so a new tuple finds the stored entry, and layer names
            // must match exactly, case included.
            if (this.dAllLayerStates.ContainsKey(new Tuple<string, eView>(layerName, view)))
            {
                this.dAllLayerStates[new Tuple<string, eView>(layerName, view)] = frozen;
            }
            else
            {
                // if not added before, add new layer at active view
                this.dAllLayerStates.Add(new Tuple<string, eView>(layerName, view), frozen);
            }
        }

        // get layer visibility depending on active view
        public List<slayerFrozen> GetLayerVisibility (eView view)
        {
            // A new list on each call; a view with no stored layers gives an empty list, and
            // entries follow the dictionary's enumeration order.
            List<slayerFrozen> lStates = new List<slayerFrozen>();

            foreach (Tuple<string, eView> key in this.dAllLayerStates.Keys)
            {
                if (key.Item2 == view)
                {
                    lStates.Add(new slayerFrozen
                         {
                             name = key.Item1,
                             frozen = this.dAllLayerStates[key]
                         });
                }
            }

            return lStates;
        }

    }
}
