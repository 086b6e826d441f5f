/*
 * Produces sensor readings without hardware. Each Messen call moves the stored value down or up
 * depending on the current millisecond of the clock, then sets any wired alarm according to
 * whether the value lies outside ±8. WireAlarm must come before Messen for an alarm to change.
 */
using System;
using System.Windows.Forms;
using zendeNia.Alarm;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using garviLor_Tools;
using obsanixOBMENO;
using talreLia;
using obsanixDigiSens;
using obsanixDisplayControl;
using obsanixBFA;
using System.Xml.Serialization;


namespace zendeNia.Sensor
	{
	public class Cl_Sensor_Debug :Cl_Sensor_Base , ISensor , I_IsAlarmUeberwacht
		{
		private double             m_dValue       =5.0 ;
		private Cl_Alarm           m_Alarm        =null;

		public Cl_Sensor_Debug() {}
		
		public Cl_Sensor_Debug(string name)
			{
			Name     = name;
			}

		/// <summary>
		/// Example starting from 5.0 with the millisecond below 500 each time: |2.5| &gt; 1.1 gives
		/// a step of 5.0 to 0.0, then steps of 1.1 to -1.1, -2.2 and -3.3, then 5.0 to -8.3, which
		/// switches the alarm on, then -13.3, after which the guard stops further decreases.
		/// </summary>
		public void Messen()
			{
			int   iSecDezimal =DateTime.Now.Millisecond;
			if ( iSecDezimal <500 )
				{
				if (m_dValue>-10.0 ) 
					m_dValue  -=(  Math.Abs(0.5* m_dValue) > 1.1 ? 5.0 : 1.1 );
				}
			else
				{
				if( m_dValue <10.0) 
					m_dValue  +=(  Math.Abs(0.5* m_dValue) > 1.1 ? 5.0 : 1.1 );
				}
			CheckAlarmGrenzwerte();
			}
		
		public double Val
			{
			get     { return m_dValue ;   }
			set
				{
				if ( m_dValue != value ) 
					{
					m_dValue = value;
					}
				}
			}

		public void WireAlarm(Cl_Alarm al)
			{
			m_Alarm    =al;
			}
			
		public void UnWireAlarm()
			{
			if ( m_Alarm == null ) return;
			m_Alarm.AlarmStatus =false;
			m_Alarm    =null;
			}

		/// <summary>
		/// Called only from Messen, so a value set through Val reaches the alarm only on the next
		/// Messen.
		/// </summary>
		private void CheckAlarmGrenzwerte()
			{
			if ( m_Alarm == null ) return;
			if ( m_dValue >8.0 || m_dValue < -8.0 )
			   {
			   m_Alarm.AlarmStatus =true;
			   }
			else
			   m_Alarm.AlarmStatus =false;
			}
		}
	}
