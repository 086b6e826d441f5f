/*
 * Supplies the built-in default lists of compressors and plates. Each getter clears a static list,
 * refills it with new objects and returns that same list instance, so every read drops edits to
 * earlier results and resets the list that earlier callers still hold. The plate flags decide
 * which entries the plate picker offers for each WA compressor type.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace obmeno.Schüttlagenassistent
{
    public static class Listen
    {
        /// <summary>
        /// One instance shared by every caller of Get_List_AV.
        /// </summary>
        private static List<CL_Verdichter> List_AV = new List<CL_Verdichter>();
        /// <summary>
        /// Gebe die Vorgabewerte für die AV-Liste zurück.
        /// </summary>
        public static List<CL_Verdichter> Get_List_AV
        {
            get
            {
                // Clearing first keeps the count at fifteen however often the getter runs; without
                // it each read would append another full set.
                List_AV.Clear();

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V3_mini, 0.29, 0.25, false));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V3, 0.34, 0.30, false));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V4, 0.44, 0.40, false));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V6, 0.64, 0.60, false));

                // WA is also true for V7_X2, V8_X2, V8_WA and V10_WA, but the plate picker reacts
                // only to V6_WA, V8_WA and V10_WA.
                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V6_WA, 0.64, 0.60, true));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V7, 0.73, 0.70, false));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V7_X2, 0.94, 0.40, true));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V7_city, 0.73, 0.35, false));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V7_city_X2, 0.730, 0.20, false)); 

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V8, 0.820, 0.80, false)); 

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V8_X2, 0.94, 0.40, true));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V8_WA, 0.82, 0.80, true));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V10, 0.94, 0.90, false));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_V10_WA, 0.94, 0.90, true));

                List_AV.Add(new obmeno.Schüttlagenassistent.CL_Verdichter(
                    CL_Verdichter.eAV_Typ.OBMENO_US_8_2, 0.24, 0.30, false));

                // This is the shared field itself; the next read empties it and refills it with
                // new objects, so entries kept from it are no longer in it.
                return List_AV;
            } 
        }

        
        private static List<CL_Platten> List_Platte = new List<CL_Platten>();
        /// <summary>
        /// Gebe die Vorgabewerte für die Platten-Liste zurück.
        /// </summary>
        public static List<CL_Platten> Get_List_AV_Platte
        {
            get
            { 
                // Rebuilt on each read like the compressor list, always ten entries.
                List_Platte.Clear();

                // The flags are V6, V8, V10, so this plate is offered only for OBMENO_V6_WA; over
                // the list V6 selects seven plates, V8 and V10 eight each, missing the two 0,60 m
                // plates.
                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Standard-Platte 0,60 m", 0.64, 0.6, true, false, false));

                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Standard-Platte 0,80 m", 0.8, 0.8, true, true, true));

                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Standard-Platte 1,00 m", 1.0, 0.9, true, true, true));

                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Standard-Platte 1,20 m", 1.2, 0.5, true, true, true));

                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Standard-Platte 1,40 m", 1.4, 0.3, true, true, true));

                // From 1,60 m upward the standard plates are offered only for V8_WA and V10_WA.
                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Standard-Platte 1,60 m", 1.6, 0.2, false, true, true));

                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Standard-Platte 2,00 m", 2.0, 0.1, false, true, true));


                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Schaffuß-Platte 0,60 m", 0.64, 0.6, true, false, false));

                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Schaffuß-Platte 0,80 m", 0.8, 0.8, true, true, true));

                // Unlike Standard-Platte 1,00 m, this plate is not offered for V6_WA.
                List_Platte.Add(new obmeno.Schüttlagenassistent.CL_Platten(
                    "Schaffuß-Platte 1,00 m", 1.0, 0.9, false, true, true));                 

                return List_Platte;
            }
        }
    }
}
