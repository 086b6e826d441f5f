/*
 * Holds one border line of the map frame as three points, one outside, one inside and one on the
 * frame, together with a draw flag and a line width. The copy constructor gives the copy its own
 * new Point3D objects, while Copy and Clear write into the points the object already holds.
 */
using System;

using aldenor.GEO;
using VectorDraw.Professional.vdFigures;

namespace aldenor.MAP
{
    // ---------------   aldenorMAP-Rectangle: mit Aussen- und Innenkante    ------------------
    internal class CL_aldenorMAP_RECTLINE
    {
        internal Point3D        m_PktAussen;     // ordnet sich als Einfass-Linie ausserhalb der Kartenrahmens an
        internal Point3D        m_PktInnen;      // ordnet sich als Einfass-Linie innerhalb des Kartenrahmens an
        internal Point3D        m_PktLine;       // ordnet sich als Einfass-Linie an den Kartenrahmen an

        internal Boolean        m_bDraw;
        internal Double         m_dLineWidth;


        internal CL_aldenorMAP_RECTLINE()
        {
            m_PktAussen = new Point3D ();   
            m_PktInnen  = new Point3D ();   
            m_PktLine   = new Point3D ();
            m_bDraw     = true;
            m_dLineWidth= 0.0;
        }
        /// <summary>
        /// Builds new point objects from the source's points, then takes over its draw flag and
        /// width.
        /// </summary>
        internal CL_aldenorMAP_RECTLINE(CL_aldenorMAP_RECTLINE clRectLine)
        {
            m_PktAussen = new Point3D(clRectLine.m_PktAussen);
            m_PktInnen  = new Point3D(clRectLine.m_PktInnen);
            m_PktLine   = new Point3D(clRectLine.m_PktLine);
            m_bDraw     = clRectLine.m_bDraw;
            m_dLineWidth = clRectLine.m_dLineWidth;
        }

        /// <summary>
        /// Zeroes all three points in place rather than replacing them, and restores drawing on
        /// with width 0.
        /// </summary>
        internal void Clear()
        {
            m_PktAussen.Set  ( 0.0 , 0.0 , 0.0 );
            m_PktInnen .Set( 0.0 , 0.0 , 0.0 );
            m_PktLine  .Set( 0.0 , 0.0 , 0.0 );
            m_bDraw = true;
            m_dLineWidth = 0.0;
        }
       /// <summary>
       /// Copies through Point3D.Set into the existing points, so any outside reference to this
       /// object's points sees the new values.
       /// </summary>
       internal void Copy ( CL_aldenorMAP_RECTLINE clRectLine )
        {
            m_PktAussen.Set ( clRectLine.m_PktAussen ) ;  
            m_PktInnen.Set  ( clRectLine.m_PktInnen  );
            m_PktLine.Set ( clRectLine.m_PktLine );
            m_bDraw = clRectLine.m_bDraw;
            m_dLineWidth = clRectLine.m_dLineWidth;
        }
    }
	}
