/*
 * Holds watermark and export settings as a mutable object whose constructor clears the flags and
 * starts with an empty import path list.
 */
using System.Collections;
using System.Drawing;

namespace SelriVel.PDF.Tools
{
	internal	class InfoClass
	{
		internal bool	rbTextWatermark;
		internal bool	rbImageWatermark;
		/// <summary>
		/// Untyped list, so entries need casting when read; the constructor makes it empty rather
		/// than null.
		/// </summary>
		internal ArrayList m_ArrayListImportFilePaths;
		internal string m_ExportPath;
		internal bool m_rbRemoveEncryption;
		internal string m_WatermarkPosition;
		internal bool	m_addBorder;
		internal Color	m_borderColor;
		internal int	m_ColorOpacityPercentage;
		internal string	m_WatermarkText;
		internal int	m_FontSize;
		internal Color	m_Color;
		internal string	m_WatermarkRotation;
		internal string m_WatermarkImage;
		internal bool	m_scaleToFit;
   
   
		/// <summary>
		/// Fields not assigned here keep language defaults: font size 0, default Color values and
		/// null rotation.
		/// </summary>
		public InfoClass()
		{
			rbTextWatermark = false;
			rbImageWatermark = false;
			m_addBorder = false;
			m_ArrayListImportFilePaths = new ArrayList();
			m_ExportPath = null;
			m_rbRemoveEncryption = false;
			m_WatermarkPosition = null;
			m_WatermarkText = null;
			m_WatermarkImage = null;
			m_ColorOpacityPercentage = -1;
			m_scaleToFit = false;
		}
	}
}
