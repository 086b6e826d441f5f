using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace obmeno.Plan
{
    /// <summary>State of one drawing layer, as kept per view.</summary>
    public class CL_gV_LayerState
    {
        public string LayerName { get; set; }
        public bool Lock { get; set; }
        public bool Frozen { get; set; }
        public bool Visible { get; set; }

        public CL_gV_LayerState() { }
        public CL_gV_LayerState(string layerName, bool locked, bool frozen, bool visible)
        {
            LayerName = layerName; Lock = locked; Frozen = frozen; Visible = visible;
        }
    }

    /// <summary>The states of a drawing's layers (optionally only those whose name starts with a prefix); XML-serialisable.</summary>
    public class CL_gV_LayerSettings : List<CL_gV_LayerState>
    {
        public CL_gV_LayerSettings() { }

        /// <summary>The kept state of the named layer, null when the settings hold none.</summary>
        public CL_gV_LayerState GetLayerOrNull(string layerName) { return Find(l => l.LayerName == layerName); }

        public CL_gV_LayerSettings(vdDocument doc, string prefix = null)
        {
            foreach (vdLayer layer in doc.Layers)
                if (prefix == null || layer.Name.StartsWith(prefix))
                    Add(new CL_gV_LayerState(layer.Name, layer.Lock, layer.Frozen, !layer.Frozen));
        }

        /// <summary>Applies the kept states to the layers of the drawing that exist there.</summary>
        public void SetDrawing1(vdDocument doc)
        {
            foreach (CL_gV_LayerState state in this)
            {
                vdLayer layer = doc.Layers.FindName(state.LayerName);
                if (layer == null) continue;
                layer.Frozen = state.Frozen;
                layer.Lock = state.Lock;
            }
        }

        public bool Exists(string layerName) { return Exists(s => s.LayerName == layerName); }

        public CL_gV_LayerSettings Clone()
        {
            CL_gV_LayerSettings c = new CL_gV_LayerSettings();
            foreach (CL_gV_LayerState s in this) c.Add(new CL_gV_LayerState(s.LayerName, s.Lock, s.Frozen, s.Visible));
            return c;
        }
    }
}
