namespace garviLor {
    #region NameSpaces importieren

    using System;

    using log4net;


    using GalvoNix;


    #endregion

    /// <summary>
    /// Klasse   : FRM_Navi.cs, FRM_Navi
    /// 
    /// Erstellt : 05.12.2011
    /// Updated  : 30.01.2013
    /// 
    /// Beschreibung: OBMENO-Anwendung: Pilot; Navigation; ausfahren und einbauen / entfernen benötigter ObsanixLibrarys
    /// </summary>
    public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons {
    #region Initializations

        /// <summary>
        /// Initialisiert die ObsanixExcavatorUnit mit für den Fall der Pilotanwendung benötigten Werten auf Basis
        /// der in der Konfiguration übergebenen (CL_Maschine)
        /// </summary>
        /// <param name="clLader"></param>
        /// <returns>true für erfolg</returns>
        private bool            Initialize(talreLia.Cl_Loader clLader)
        {

            //  Ausgangslage
            //
            //  K: Kalibrierungspunkt (auch Absteckpunkt); 
            //     - die Steuerung bezieht ihre Positoinswerte (Koordinaten) immer auf Z-K
            //     
            //  Gerade bei Anbaugeräten (als CL-Ausleger) wird es sehr unübersichtlich, 
            //  welchen Auslenkungswinkel man in der forderlichen Länge, als welches Vorzeichen,
            //  der zweiden und erstern Komponente erwartet!
            //
            //      X'
            //    Y' V
            //     , 
            //    Y  R  _X  
            //       |/    
            //    ---B-------------
            //      /| ZB 
            //     / | ZD    
            //    H  D
            //      
            //   K  
            
            //   ! Hx und Hy sind Sensoren auf der Oberwagen ZB
            //
            //   ! R: Antenne ZD
            //   ! B: Basis-Koordinatensystem ZB, bei Langarmbagger ZB MITTIG 
            //   ! !!: Anbaugeräte (also auch unser Ausleger)  beziehen sich immer auf ZB und
            //                - winkel platzierung bezieht sich auf das Niveau Koordinatensystem ZD
            //                - länge und zweite komponente auf ZB

            //   ! X: Ausleger-Koordinatensystem ZD (Bolzen X-Achse)
            //   H: Hx und Hy
            //   



            clLader.Initialize();
            NaviUtils.PilotAngles.SetUnit( clLader );                                 // Winkel des Piloten in Grad



            clLader.Width = m_BaggerConfig.Dimensions.Breite;                           // Maschinenbreite 


            clLader.BasePntHoehe = m_BaggerConfig.Dimensions.Hoehe;                     // Abstand vom Niveautasken bis zum Basispunkt / Bagger-Origin


            clLader.DistBasePnt2GPS.Set( m_BaggerConfig.Dimensions.AntennenReceiverPunkt );             // Position Antenne bezogen auf den Basispunkt (ZD bezogen auf ZB)


            clLader.DistBasePnt2Ausleger.Set( m_BaggerConfig.Dimensions.AuslegerbolzenMitte );          // Position des Auslegers bezogen auf den Basispunkt (ZD bezogen auf ZB)

            // A NaN angle in the configuration leaves the previous correction in place.
            if(!Double.IsNaN(m_BaggerConfig.Dimensions.WinkelAntennenAuslegerachse))  // winkel antennenschräge
                m_angleCorrection = m_BaggerConfig.Dimensions.WinkelAntennenAuslegerachse;


            //
            //  Testsituation für Bagger13 Marmor
            if( m_bTest ) {
                // The fixed test positions are used only in test mode and only when the stored
                // antenna Z is exactly 0.
                if(0 == m_BaggerConfig.Dimensions.AntennenReceiverPunkt.Z) {
                    clLader.DistBasePnt2GPS.Set (-1.4, -1.25, 0.675);                  // Position Antenne bezogen auf den Basispunkt (ZD bezogen auf ZB)
                    clLader.DistBasePnt2Ausleger.Set( 1.2, -0.2, 0.6 );
                }
            }



            // Cutting lengths are symmetric ±15: back and right are negative, front and left
            // positive.
            clLader.CutLengthBack = -15.0;                  // Löffel Cutting Dimensions ​​setzen (willkürlich gesetzter wert muss eigentlich nicht richtig sein)
            clLader.CutLengthFront = 15.0;
            clLader.CutLengthLeft  = 15.0;
            clLader.CutLengthRight = -15.0;

            // All clipping distances are a fixed 16.
            clLader.ClipDistanceLoadingShovelBack  = 16.0;                  // Löffel Clipping Dimensions ​​setzen
            clLader.ClipDistanceLoadingShovelFront = 16.0;
            clLader.ClipDistanceLeft  = 16.0;
            clLader.ClipDistanceRight = 16.0;


           

        //  Sensorkalibrierung für die Oberwagenneigung (X / Y)

            zendeNia.Sensor.CL_Sensor_Modbus sensor;

            sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.OberwagenLaengsNeigungssensor );
            // Without a sensor the calibration is cleared. A sensor without a container leaves the
            // old calibration untouched.
            if( null != sensor ) {
                if ( null != sensor.CalibrationContainer ) {
                    clLader.CalibrationOberwagenNeigung_X = sensor.CalibrationContainer.UpperCarriageCalibration.Clone();
                    // ChangeSign is copied again after Clone. This keeps the clone's sign setting
                    // in line with the stored calibration before Calculate runs.
                    clLader.CalibrationOberwagenNeigung_X.ChangeSign = sensor.CalibrationContainer.UpperCarriageCalibration.ChangeSign;     // war bei getMeasuredValues auskommentiert und erst vor Berechnung aktiv gesetzt
                    clLader.CalibrationOberwagenNeigung_X.Calculate();
                }
            }
            else
                clLader.CalibrationOberwagenNeigung_X.Clear();


            sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.OberwagenQuerNeigungssensor );
            if( null != sensor ) {
                if ( null != sensor.CalibrationContainer ) {
                    clLader.CalibrationOberwagenNeigung_Y = sensor.CalibrationContainer.UpperCarriageCalibration.Clone();
                    clLader.CalibrationOberwagenNeigung_Y.ChangeSign = sensor.CalibrationContainer.UpperCarriageCalibration.ChangeSign;     // war bei getMeasuredValues auskommentiert und erst vor Berechnung aktiv gesetzt
                    clLader.CalibrationOberwagenNeigung_Y.Calculate();
                }
            }
            else
                clLader.CalibrationOberwagenNeigung_Y.Clear();


        //  Sensorkalibrierung für die Ausleger / Stiel

            m_BaggerConfig.Dimensions.DimAusleger.CopyTo( clLader.Ausleger1.Dimensions );


            sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.Auslegersensor );
            if(null != sensor) {
                // Unlike the tilt sensors, the container is not checked for null here before
                // Clone.
                clLader.Ausleger1.WinkelCalibration = sensor.CalibrationContainer.Clone();
                clLader.Ausleger1.WinkelCalibration.Calculate();

            } else
                clLader.Ausleger1.Clear_AngleCalibration();


                clLader.LadeLoeffel.Dimensions = m_LöffelConfig.LSdimensions;;

            return true;
        }


        /// <summary>
        /// überlädt Initialize, in Abwesenheit eines AnzahlAusleger Property - wählt entsprechend unten aus
        /// </summary>
        /// <param name="clBagger"></param>
        /// <param name="bMitAusleger2"></param>
        /// <param name="bMitAusleger3"></param>
        /// <returns></returns>
        private bool            Initialize(talreLia.Cl_Excavator clBagger, bool bMitAusleger2, bool bMitAusleger3)
        {
            // Sonderfälle sind verboten
            if( bMitAusleger3 && !bMitAusleger2 )
                throw new Exception("Ausleger3 ohne Ausleger2 ist nicht möglich");

            // Three booms are only possible with the second boom present, which the check above
            // enforces. Otherwise the count falls back to 2 or 1.
            int nAnzahlAusleger = bMitAusleger3 ? 3 : bMitAusleger2 ? 2 : 1;

            // A loader always gets zero booms, whatever the flags say.
            if(IstLader)
                nAnzahlAusleger = 0;

            return Initialize(clBagger, nAnzahlAusleger);
        }


        /// <summary>
        /// Initialisiert die ObsanixExcavatorUnit mit für den Fall der Pilotanwendung benötigten Werten auf Basis 
        /// der in der Konfiguration übergebenen (CL_Maschine)
        /// </summary>
        /// <param name="clBagger">Baggerobjekt das initialisiert werden soll</param>
        /// <param name="nAnzahlAusleger">Anzahl der Ausleger</param>
        /// <returns>true</returns>
        private bool            Initialize(talreLia.Cl_Excavator clBagger, int nAnzahlAusleger )
        {
            // für die NiveauKlassen wird immer folgendne Konvention verwendet. 

            //  K: Kalibrierungspunkt (auch Absteckpunkt); 
            //     - die Steuerung bezieht ihre Positoinswerte (Koordinaten) immer auf Z-K
            //     
            //  Gerade bei Anbaugeräten (als CL-Ausleger) wird es sehr unübersichtlich, 
            //  welchen Auslenkungswinkel man in der forderlichen Länge, als welches Vorzeichen,
            //  der zweiden und erstern Komponente erwartet!
            //
            //      X'
            //    Y' V
            //     , 
            //    Y  R  _X  
            //       |/    
            //    ---B-------------
            //      /| ZB 
            //     / | ZD    
            //    H  D
            //      
            //   K  
            
            //   ! Hx und Hy sind Sensoren auf der Oberwagen ZB
            //
            //   ! R: Antenne ZD
            //   ! B: Basis-Koordinatensystem ZB, bei Langarmbagger ZB MITTIG 
            //   ! !!: Anbaugeräte (also auch unser Ausleger)  beziehen sich immer auf ZB und
            //                - winkel platzierung bezieht sich auf das Niveau Koordinatensystem ZD
            //                - länge und zweite komponente auf ZB

            //   ! X: Ausleger-Koordinatensystem ZD (Bolzen X-Achse)
            //   H: Hx und Hy
            //   





            clBagger.Initialize ( nAnzahlAusleger );
            NaviUtils.PilotAngles.SetUnit( clBagger );                                // Winkel des Piloten in Grad



            clBagger.Width = m_BaggerConfig.Dimensions.Breite;                           // Maschinenbreite 


            clBagger.BasePntHoehe = m_BaggerConfig.Dimensions.Hoehe;                     // Abstand vom Niveautasken bis zum Basispunkt / Bagger-Origin


            clBagger.DistBasePnt2GPS.Set( m_BaggerConfig.Dimensions.AntennenReceiverPunkt );             // Position Antenne bezogen auf den Basispunkt (ZD bezogen auf ZB)


            clBagger.DistBasePnt2Ausleger.Set( m_BaggerConfig.Dimensions.AuslegerbolzenMitte );          // Position des Auslegers bezogen auf den Basispunkt (ZD bezogen auf ZB )


            // der Schwenkausleger verschiebt den Bolzen x Achse auf den Ausleger, und der nachfolgend berechnete DistOffset2Ausleger von diesem Punkt an
            clBagger.MitSchwenkausleger = m_BaggerConfig.Attributes.Schwenkausleger;
            // The swing-boom flag is passed on only when flsData exists.
            flsData?.MitSchwenkauslegerDreh(m_BaggerConfig.Attributes.Schwenkausleger);


        //  Berechnung DistOffset2Ausleger wenn der Schwenkausleger gesetzt wird
            if( m_BaggerConfig.Attributes.Schwenkausleger ) {
                aldenor.GEO.Point3D ptTemp = new aldenor.GEO.Point3D();

                // This overwrites the boom pin position set above. With a swing boom the
                // base-point distance goes to the pivot, and the pin follows through
                // DistOffset2Ausleger.
                clBagger.DistBasePnt2Ausleger.Set( m_BaggerConfig.Dimensions.SchwenkauslegerDrehpunkt );     // Drehbolzenposition links + rechts


                // With a swing boom the pin offset is measured from the swing pivot, not the base
                // point, so the sign is flipped. For example, a pivot X of 1.0 and a boom pin X of
                // 1.3 give -(1.0 - 1.3) = 0.3. Z stays 0, so only the horizontal offset moves.
                ptTemp.X = - ( m_BaggerConfig.Dimensions.SchwenkauslegerDrehpunkt.X - m_BaggerConfig.Dimensions.AuslegerbolzenMitte.X );
                ptTemp.Y = - ( m_BaggerConfig.Dimensions.SchwenkauslegerDrehpunkt.Y - m_BaggerConfig.Dimensions.AuslegerbolzenMitte.Y );
                ptTemp.Z = 0;

                clBagger.DistOffset2Ausleger.Set( ptTemp );


                corrPolynom = new Util.CorrectionPolynom();
                // The correction polynomial is loaded from the machine folder. The Init result is
                // kept, so later use can check whether loading worked.
                corrPolynomForSchwenkauslegerOk = corrPolynom.Init(System.IO.Path.Combine(m_BaggerConfig.Path, "SchwenkauslegerKalibrierung", "polyCoefficients.txt"));
            }

            // A NaN angle in the configuration leaves the previous correction in place.
            if( !Double.IsNaN(m_BaggerConfig.Dimensions.WinkelAntennenAuslegerachse) )       // winkel antennenschräge
                m_angleCorrection = m_BaggerConfig.Dimensions.WinkelAntennenAuslegerachse;


            //  Testsituation für Bagger13 Marmor
            if( m_bTest ) {
                // The fixed test positions are used only in test mode and only when the stored
                // antenna Z is exactly 0. They replace both the antenna and the boom pin values,
                // including the swing-boom pivot set above.
                if(0 == m_BaggerConfig.Dimensions.AntennenReceiverPunkt.Z) {
                    clBagger.DistBasePnt2GPS.Set (-1.4, -1.25, 0.675);                  // Position Antenne bezogen auf den Basispunkt (ZD bezogen auf ZB)
                    clBagger.DistBasePnt2Ausleger.Set( 1.2, -0.2, 0.6 );
                }
            }




            // Cutting lengths are symmetric ±15: back and right are negative, front and left
            // positive.
            clBagger.CutLengthBack  = -15.0;                  // Löffel Cutting Dimensions ​​setzen (willkürlich gesetzter wert muss eigentlich nicht richtig sein)
            clBagger.CutLengthFront =  15.0;
            clBagger.CutLengthLeft  =  15.0;
            clBagger.CutLengthRight = -15.0;

            // All clipping distances are a fixed 16.
            clBagger.ClipDistanceBucketBack  = 16.0;                  // Löffel Clipping Dimensions ​​setzen
            clBagger.ClipDistanceBucketFront = 16.0;
            clBagger.ClipDistanceLeft  = 16.0;
            clBagger.ClipDistanceRight = 16.0;





            zendeNia.Sensor.CL_Sensor_Modbus sensor;


        //  Sensorkalibrierung für die Oberwagenneigung (X / Y)

            sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.OberwagenLaengsNeigungssensor );

            if( null != sensor ) {
                if( null != sensor.CalibrationContainer ) {
                    clBagger.CalibrationOberwagenNeigung_X = sensor.CalibrationContainer.UpperCarriageCalibration.Clone();
                    // ChangeSign is copied again after Clone so the calculation uses the stored
                    // sign.
                    clBagger.CalibrationOberwagenNeigung_X.ChangeSign = sensor.CalibrationContainer.UpperCarriageCalibration.ChangeSign;     // war bei getMeasuredValues auskommentiert und erst vor Berechnung aktiv gesetzt
                    clBagger.CalibrationOberwagenNeigung_X.Calculate();
                    // flsData receives the original stored calibration, not the calculated clone.
                    if( null != flsData )
                        flsData.SensorCalibrationOberwagenNeigung_X = sensor.CalibrationContainer.UpperCarriageCalibration;
                }
            }
            else if( "elratia" == m_BaggerConfig.Name.ToLower() || "Volvo-ECR2350-Galrabex-463067" == m_BaggerConfig.Name ) {      // Anpassung wegen ECR2350
                sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.OberwagenLaengsNeigungssensor );
                if( null != sensor && null != sensor.CalibrationContainer ) {
                    clBagger.CalibrationOberwagenNeigung_X = sensor.CalibrationContainer.UpperCarriageCalibration.Clone();
                    clBagger.CalibrationOberwagenNeigung_X.ChangeSign = sensor.CalibrationContainer.UpperCarriageCalibration.ChangeSign;     // war bei getMeasuredValues auskommentiert und erst vor Berechnung aktiv gesetzt
                    clBagger.CalibrationOberwagenNeigung_X.Calculate();
                }
            }
            else
                clBagger.CalibrationOberwagenNeigung_X.Clear();


            // analog zum vorigen, aber für die Drehung um die Y-Achse - des Oberwagens
            sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.OberwagenQuerNeigungssensor );
            if( null != sensor ) {
                if( null != sensor.CalibrationContainer ) {
                    clBagger.CalibrationOberwagenNeigung_Y = sensor.CalibrationContainer.UpperCarriageCalibration.Clone();
                    clBagger.CalibrationOberwagenNeigung_Y.ChangeSign = sensor.CalibrationContainer.UpperCarriageCalibration.ChangeSign;     // war bei getMeasuredValues auskommentiert und erst vor Berechnung aktiv gesetzt
                    clBagger.CalibrationOberwagenNeigung_Y.Calculate();
                    if( null != flsData )
                        flsData.SensorCalibrationOberwagenNeigung_Y = sensor.CalibrationContainer.UpperCarriageCalibration;
                }
            }
            else if( "elratia" == m_BaggerConfig.Name.ToLower() || "Volvo-ECR2350-Galrabex-463067" == m_BaggerConfig.Name ) {      // Anpassung wegen ECR2350
                sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.OberwagenQuerNeigungssensor );
                if(null != sensor && null != sensor.CalibrationContainer ) {
                    clBagger.CalibrationOberwagenNeigung_Y = sensor.CalibrationContainer.UpperCarriageCalibration.Clone();
                    clBagger.CalibrationOberwagenNeigung_Y.ChangeSign = sensor.CalibrationContainer.UpperCarriageCalibration.ChangeSign;     // war bei getMeasuredValues auskommentiert und erst vor Berechnung aktiv gesetzt
                    clBagger.CalibrationOberwagenNeigung_Y.Calculate();
                }
            }
            else
                clBagger.CalibrationOberwagenNeigung_Y.Clear();


        //  Sensorkalibrierung für die Ausleger / Stiel
            if( clBagger.AnzahlAusleger >= 1 ) {
                m_BaggerConfig.Dimensions.DimAusleger.CopyTo( clBagger.Ausleger1.Dimensions );
                sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.Auslegersensor );
                if( null != sensor ) {
                    clBagger.Ausleger1.WinkelCalibration = sensor.CalibrationContainer.Clone();
                    clBagger.Ausleger1.WinkelCalibration.Calculate();
                }
                else
                    clBagger.Ausleger1.Clear_AngleCalibration();


                if( clBagger.AnzahlAusleger >= 2 ) {
                    m_BaggerConfig.Dimensions.DimVerstellausleger.CopyTo( clBagger.Ausleger2.Dimensions );
                    sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.Verstellauslegersensor );
                    if( null != sensor ) {
                        clBagger.Ausleger2.WinkelCalibration = sensor.CalibrationContainer.Clone();
                        clBagger.Ausleger2.WinkelCalibration.Calculate();
                    }
                    else
                        clBagger.Ausleger2.Clear_AngleCalibration();


                    if (clBagger.AnzahlAusleger == 3 ) {
                        m_BaggerConfig.Dimensions.DimStielverlaengerung.CopyTo( clBagger.Ausleger3.Dimensions );
                        sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.Ausleger3sensor );
                        if( null != sensor ) {
                            // Without a container, the third boom keeps its previous calibration.
                            // It is only cleared when the sensor itself is missing.
                            if( null != sensor.CalibrationContainer ) {
                                clBagger.Ausleger3.WinkelCalibration = sensor.CalibrationContainer.Clone();
                                clBagger.Ausleger3.WinkelCalibration.Calculate();
                            }
                        }
                        else
                            clBagger.Ausleger3.Clear_AngleCalibration();
                    }

                }
            }

            // The stick is always configured, even when the boom count is 0.
            m_BaggerConfig.Dimensions.DimStiel.CopyTo( clBagger.Stiel.Dimensions );
            sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.Stielsensor );
            if( null != sensor ) {
                clBagger.Stiel.WinkelCalibration = sensor.CalibrationContainer.Clone();
                clBagger.Stiel.WinkelCalibration.Calculate();
            }
            else
                clBagger.Stiel.Clear_AngleCalibration();


            if(clBagger.EquipmentType == talreLia.eEquipmentType.Bucket ) {
                // DistinctSensorX is set on the bucket configuration before CopyTo, so the copied
                // dimensions carry the quick-coupler flag.
                m_LöffelConfig.Dimensions.Dimensions.DistinctSensorX = m_BaggerConfig.Attributes.Schnellwechsler;
                m_LöffelConfig.Dimensions.Dimensions.CopyTo( clBagger.Loeffel.Dimensions );

                // für tilting bucket
                if(m_LöffelConfig.Attributes.Merkmal == GalvoNix.eLöffelMerkmal.schwenken || m_LöffelConfig.Attributes.Merkmal == GalvoNix.eLöffelMerkmal.rotieren )
                    clBagger.Loeffel.Dimensions.IsTilting = m_LöffelConfig.Attributes.Merkmal == GalvoNix.eLöffelMerkmal.schwenken ? true : false;
                else
                    clBagger.Loeffel.Dimensions.IsTilting = false;


                // Sonderfall - quick hitch mit tilt rotator
                if(m_LöffelConfig.Attributes.Merkmal == GalvoNix.eLöffelMerkmal.rotieren ) {     // Sonderfall - quick hitch mit tilt rotator
                    // These flags are set after the CopyTo above, so they are not overwritten by
                    // the copied dimensions.
                    clBagger.Loeffel.Dimensions.WithQuickHitch = true;
                    clBagger.Loeffel.Dimensions.WithTiltrotator = true;
                }
            }

            // The second stick calibration is read independently of the first. Without a Stiel2
            // sensor it is cleared, not left from an earlier setup.
            sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.Stiel2sensor );
            if( null != sensor ) {
                clBagger.Stiel.WinkelCalibration2 = sensor.CalibrationContainer.Clone();
                clBagger.Stiel.WinkelCalibration2.Calculate();
            }
            else
                clBagger.Stiel.Clear_AngleCalibration2();





            // Schwenksensor aus der Löffelkonfiguration - nur im Fall eines Schwenklöffels wird die Kalibrierung übernommen,
            // sonst wird der Nullwinkel auf 0 gesetzt

            sensor = m_LöffelConfig.Sensors.SchwenkSensor;
            if( null != sensor ) {  
                if( m_LöffelConfig.Attributes.Merkmal == GalvoNix.eLöffelMerkmal.schwenken ) {          // nur wenn es ein schwenker ist
                    if( null != sensor.CalibrationContainer ) {
                        // The zero angle of the tilt sensor is the first calibration entry. This
                        // needs at least one item in the container.
                        schwenkZeroAngleOffset =  sensor.CalibrationContainer.Items[0].AngleDegree;

                        // This flag is set on the stored container before cloning, so both the
                        // clone and the configuration carry it.
                        sensor.CalibrationContainer.IsTiltBucketSensor = m_LöffelConfig.Attributes.Merkmal == GalvoNix.eLöffelMerkmal.schwenken ? true : false;
                        clBagger.Loeffel.TiltCalibration = sensor.CalibrationContainer.Clone();
                        clBagger.Loeffel.TiltCalibration.Calculate();
                    }
                }
                else
                schwenkZeroAngleOffset = 0;
            }

            if( m_BaggerConfig.Attributes.Schwenkausleger ) {
                sensor = m_BaggerConfig.Sensors.Sensoren.GetSensor( zendeNia.Sensor.eSensor.Schwenkauslegersensor );
                if( null != sensor ) {
                    talreLia.Cl_AngleCalibration_Schwenkausleger db = new talreLia.Cl_AngleCalibration_Schwenkausleger();

                    if(null != sensor.CalibrationContainer )
                        if (sensor.CalibrationContainer.Items.Count > 2 ) {
                           db.MeasuredAngles.Add( new talreLia.Cl_MeasuredAngle(sensor.CalibrationContainer.Items[0].AngleDegree));
                            db.MeasuredAngles.Add( new talreLia.Cl_MeasuredAngle(sensor.CalibrationContainer.Items[1].AngleDegree));
                            db.MeasuredAngles.Add( new talreLia.Cl_MeasuredAngle(sensor.CalibrationContainer.Items[2].AngleDegree));

                            // The machine gets a clone, while flsData keeps the original instance.
                            clBagger.CalibrationSchwenkausleger = db.Clone();
                            clBagger.CalibrationSchwenkausleger.Calculate();

                            if( null != flsData )
                                flsData.SensorCalibrationSchwenkausleger = db;
                        }
                }
                else
                    clBagger.CalibrationSchwenkausleger.MeasuredAngles.Clear();
            }


            //  Geräteinitialisierung

            // Quick-Hitch - Schnellwechsler aus der Baggerkonfiguration und Tiltrotator im Löffelmerkmal spezifiziert
            if(m_BaggerConfig.Attributes.Schnellwechsler && m_LöffelConfig.Attributes.Merkmal == GalvoNix.eLöffelMerkmal.rotieren ) {

                // This sets the global tilt-rotator type, which is read through
                // Cl_Global.TiltRotator just below. So it must come first.
                zendeNia.Global.Cl_Global.SetGetTiltrotator(m_LöffelConfig.Attributes.TypDetail);

                talreLia.Cl_QuickHitchDimensions QuickHitchDim = new talreLia.Cl_QuickHitchDimensions();
                talreLia.Cl_TiltRotatorDimensions TiltRotatorDim = new talreLia.Cl_TiltRotatorDimensions();

                if(m_LöffelConfig.Attributes.Merkmal == GalvoNix.eLöffelMerkmal.rotieren ) {     // Sonderfall - quick hitch mit tilt rotator
                    // Tilt-rotator K values are divided by 1000 before use, e.g. 450 becomes 0.45.
                    // The alpha angle is taken as it is.
                    double distance_GS         = zendeNia.Global.Cl_Global.TiltRotator.K1 / 1000;
                    double axisOffset          = zendeNia.Global.Cl_Global.TiltRotator.K2 / 1000;

                    double K3                  = zendeNia.Global.Cl_Global.TiltRotator.K3 / 1000;
                    double K4                  = zendeNia.Global.Cl_Global.TiltRotator.K4 / 1000;

                    double tiltAxisAngle       = zendeNia.Global.Cl_Global.TiltRotator.alpha;
                    double abstandQuickhitchContur = m_BaggerConfig.Dimensions.DimStiel.Length_DF;
                    double df_kathete_x      = m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.X;
                    double df_kathete_y      = m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.Y;
                    double df_kathete_z      =   m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.Z;

                    // The Z pin spacing is negated before use, so Offset_G_GS gets the opposite
                    // sign of the stored value.
                    df_kathete_z = -df_kathete_z;

                    // Winkel des Quickhitch aus den Bolzenabständen und dem Stielachsenabstand (Hypotenuse)
                    m_tiltRotatorOffset = Math.Asin( ( df_kathete_y - df_kathete_x) / abstandQuickhitchContur);
                    // This converts radians to degrees; the downstream offset is kept in degrees.
                    m_tiltRotatorOffset = m_tiltRotatorOffset * 180.0 / System.Math.PI;



                    // Both offsets hang below the quick-hitch point, so distance_GS is subtracted
                    // on the third axis. K3 adds further depth for the GTR point only.
                    TiltRotatorDim.Offset_GS_GTR.Set(K4, 0, -distance_GS-K3);
                    TiltRotatorDim.Offset_GS_RotationPoint.Set(axisOffset, 0, -distance_GS);
                    TiltRotatorDim.DrawingOffset_GS.Set(-0.001, 0 , 0);
                    TiltRotatorDim.AngelOffset_GTR = tiltAxisAngle;


                    // The quick-hitch offset puts the negated Z spacing on the first axis and the
                    // negated X spacing on the third.
                    QuickHitchDim.Offset_G_GS.Set( df_kathete_z, 0, -df_kathete_x );

                    // Abmessungen für die Kontur
                    TiltRotatorDim.Length = 0.5;
                    // Fixed 0.5 by 0.5 contour for drawing the tilt rotator.
                    TiltRotatorDim.Width = 0.5;
                } else {
                    // Without a tilt rotator all offsets and sizes are zero, so nothing is shifted
                    // or drawn.
                    TiltRotatorDim.Offset_GS_GTR.Set (0 , 0, 0);
                    TiltRotatorDim.Offset_GS_RotationPoint.Set (0, 0, 0);
                    TiltRotatorDim.DrawingOffset_GS.Set (0, 0, 0);
                    TiltRotatorDim.Length = 0.0;
                    TiltRotatorDim.Width = 0.0;
                }
                // The quick hitch and tilt rotator are only passed in when the machine has a quick
                // coupler and the bucket is marked as quick hitch with tiltrotator. Every other
                // combination uses the bucket alone.
                clBagger.Stiel.BucketCalibration(clBagger.Loeffel, QuickHitchDim, TiltRotatorDim);
            } else {
                clBagger.Stiel.BucketCalibration(clBagger.Loeffel);
            }


            // The tilt axis offset is taken from the bucket configuration for every equipment
            // type.
            m_tiltAxisOffset = m_LöffelConfig.Dimensions.OffsetTiltAxis;



            // If flsData is null, the comparison is null != 0, which is true, and the call is then
            // skipped by the null-conditional. So oneTimeInit runs only with data present and a
            // non-empty cabin point list.
            if( flsData?.listCabinPoints.Count != 0) flsData?.oneTimeInit();
            return true;
        }


        /// <summary>Initialisiert die ObsanixRoverUnit mit für den Fall der Pilotanwendung benötigten Werten auf Basis des Übergebenen (CL_Rover)</summary>
        /// <param name="clRover"></param>
        private void            Initialize(talreLia.Cl_Rover clRover)
        {
            // The rover symbol has a fixed diameter of 0.5 and a clip distance of 3 front and
            // back.
            clRover.Diameter = 0.5;
            clRover.ClipDistanceBack = 3;
            clRover.ClipDistanceFront = 3;

            // Höhe aus Stablänge und Antennenphasenzentrum
            double hStab = 2, apc = 0.06;
            // Defaults of 2 for the pole and 0.06 for the APC apply when no configuration is
            // present.
            if( null != m_RoverConfig ) apc = m_RoverConfig.APC;
            if( null != m_StabConfig ) hStab = m_StabConfig.Hoehe;

            // The rover height is pole height plus antenna phase centre, e.g. 2 + 0.06 = 2.06 with
            // the defaults.
            m_vOffsetRover = hStab + apc;
            clRover.BasePntHoehe = m_vOffsetRover;
        }
        #endregion
        }
    }
