/*
 * Converts a fixed design resolution to the real screen for GUI layout. updateNativeScreen picks
 * the design size once from the screen's aspect ratio, and updateScale derives per-axis scale
 * factors for a chosen mode. reCalcGUIValue turns those factors into a base cell size, item widths
 * and heights of 4, 6, 10, 12 and 16 cells, and centering offsets. setCustomFontSize then maps the
 * vertical factor to a font index. All state is static, so every caller shares whatever mode was
 * applied last.
 */
using UnityEngine;

namespace Paladin.Util
{
	public class ScreenParameter
	{
		/// <summary>
		/// SCALE_HEIGHT sizes both axes by the height ratio and SCALE_WIDTH by the width ratio; any
		/// other value, such as SCALE_NONE or SCALE_BOTH, scales each axis by its own ratio.
		/// </summary>
		public  const int SCALE_NONE   =  0;
		public  const int SCALE_HEIGHT   =  1;
		public  const int SCALE_WIDTH   =  2;
		public  const int SCALE_BOTH   =  3;
		/// <summary>
		/// Index values that setCustomFontSize assigns; XLARGE is 6 and the others are 0, 1 and 2
		/// from larger to smaller.
		/// </summary>
		private  const int CustomtFont_XLARGE   =  6;
		private  const int CustomtFont_LARGE   =  0;
		private  const int CustomtFont_MIDDLE   =  1;
		private  const int CustomtFont_SAMLL   =  2;

		private static bool  initScreenHeightWidth  =  false;
		private static bool isUsePScene  =  false;
		private static float nativeScreenHeight  =  640.0f;
		private static float nativeScreenWidth  =  1138.0f;
		private static float _scaleRelationX  =  1.0f;
		private static float _scaleRelationY  =  1.0f;
		public static float _scaleOffsetX = 0f;
		public static float _scaleOffsetY = 0f;
		
		/// <summary>
		/// Static initializers run in declaration order, so these use the 1138x640 defaults and the
		/// screen size at class load; until an update runs, UI_CELL is 8 and the widths are 32, 48,
		/// 80, 96 and 128.
		/// </summary>
		private static float _scaleReverseX  =  (ScreenParameter.nativeScreenWidth / Screen.width);
		private static float _scaleReverseY  =  (ScreenParameter.nativeScreenHeight / Screen.height);
		
		public static int _CustomtFontSize  =  ScreenParameter.CustomtFont_LARGE;

		public static float UI_CELL  =  8.0f * ScreenParameter._scaleRelationX;
		public static float UI_CELL_W  =  8.0f * ScreenParameter._scaleRelationX;
		public static float UI_CELL_H  =  8.0f * ScreenParameter._scaleRelationX;
		
		public static float UI_SSITEM_WIDTH  =  ScreenParameter.UI_CELL_W * 4.0f;
		public static float UI_SITEM_WIDTH  =  ScreenParameter.UI_CELL_W * 6.0f;
		public static float UI_MITEM_WIDTH  =  ScreenParameter.UI_CELL_W * 10.0f;
		public static float UI_LITEM_WIDTH  =  ScreenParameter.UI_CELL_W * 12.0f;
		public static float UI_XLITEM_WIDTH  =  ScreenParameter.UI_CELL_W * 16.0f;

		public static float UI_SSITEM_HEIGHT  =  ScreenParameter.UI_CELL_H * 4.0f;
		public static float UI_SITEM_HEIGHT  =  ScreenParameter.UI_CELL_H * 6.0f;
		public static float UI_MITEM_HEIGHT  =  ScreenParameter.UI_CELL_H * 10.0f;
		public static float UI_LITEM_HEIGHT  =  ScreenParameter.UI_CELL_H * 12.0f;
		public static float UI_XLITEM_HEIGHT  =  ScreenParameter.UI_CELL_H * 16.0f;
		
		public static void  reCalcGUIValue (int  _Scale)
		{
			// UI_CELL and UI_CELL_W follow the Y factor in SCALE_HEIGHT mode and the X factor
			// otherwise, while UI_CELL_H follows X only in SCALE_WIDTH mode. After updateScale
			// both factors are equal in either fitted mode, so cells come out square.
			UI_CELL = 8.0f * ((_Scale == ScreenParameter.SCALE_HEIGHT) ? ScreenParameter._scaleRelationY : ScreenParameter._scaleRelationX);
			UI_CELL_W = 8.0f * ((_Scale == ScreenParameter.SCALE_HEIGHT) ? ScreenParameter._scaleRelationY : ScreenParameter._scaleRelationX);
			UI_CELL_H = 8.0f * ((_Scale == ScreenParameter.SCALE_WIDTH) ? ScreenParameter._scaleRelationX : ScreenParameter._scaleRelationY);
			
			UI_SSITEM_WIDTH = ScreenParameter.UI_CELL_W * 4.0f;
			UI_SITEM_WIDTH = ScreenParameter.UI_CELL_W * 6.0f;
			UI_MITEM_WIDTH = ScreenParameter.UI_CELL_W * 10.0f;
			UI_LITEM_WIDTH = ScreenParameter.UI_CELL_W * 12.0f;
			UI_XLITEM_WIDTH = ScreenParameter.UI_CELL_W * 16.0f;
			UI_SSITEM_HEIGHT = ScreenParameter.UI_CELL_H * 4.0f;
			UI_SITEM_HEIGHT = ScreenParameter.UI_CELL_H * 6.0f;
			UI_MITEM_HEIGHT = ScreenParameter.UI_CELL_H * 10.0f;
			UI_LITEM_HEIGHT = ScreenParameter.UI_CELL_H * 12.0f;
			UI_XLITEM_HEIGHT = ScreenParameter.UI_CELL_H * 16.0f;
			
			_scaleOffsetX = 0;
			_scaleOffsetY = 0;
		
			// Example: a 2048x1080 screen gets the 1138x640 design, and in SCALE_HEIGHT mode both
			// factors are 1080/640 = 1.6875. The design width becomes 1920.375 pixels, so
			// _scaleOffsetX = (2048 - 1920.375) / 2 = 63.8125, and UI_CELL is 13.5. A screen
			// narrower than the scaled design gives a negative offset.
			if(_Scale == ScreenParameter.SCALE_HEIGHT) {		
				_scaleOffsetX = (Screen.width - (ScreenParameter.nativeScreenWidth * ScreenParameter._scaleRelationX)) / 2f;
				
			}
			else if(_Scale == ScreenParameter.SCALE_WIDTH) {
				_scaleOffsetY = (Screen.height - (ScreenParameter.nativeScreenHeight * ScreenParameter._scaleRelationY)) / 2f;
			}
		}
		

		
		/// <summary>
		/// Multiplies each entry in place by the new UI_CELL and returns the same array, so the
		/// caller's array changes: {2, 4} with UI_CELL 13.5 becomes {27, 54}. Only the three cell
		/// sizes are refreshed here, not the item sizes or offsets.
		/// </summary>
		public static float[] reCalcCustomiseValue(int _Scale,float[] data_array)
		{
			UI_CELL = 8.0f * ((_Scale == ScreenParameter.SCALE_HEIGHT) ? ScreenParameter._scaleRelationY : ScreenParameter._scaleRelationX);
			UI_CELL_W = 8.0f * ((_Scale == ScreenParameter.SCALE_HEIGHT) ? ScreenParameter._scaleRelationY : ScreenParameter._scaleRelationX);
			UI_CELL_H = 8.0f * ((_Scale == ScreenParameter.SCALE_WIDTH) ? ScreenParameter._scaleRelationX : ScreenParameter._scaleRelationY);
			
			
			for(int i = 0 ; i < data_array.Length ; i++)
			{
				data_array[i] = data_array[i] * UI_CELL;
			}
			
			return data_array;
			
		}

		
		/// <summary>
		/// Leaves initScreenHeightWidth unchanged, so if updateNativeScreen has not run yet, its
		/// first run replaces these values.
		/// </summary>
		public static void resetNativeValue(int height, int width)
		{
			ScreenParameter.nativeScreenHeight = height;
			ScreenParameter.nativeScreenWidth = width;
		}

		public static float getNativeScreenWidth()
		{
			updateNativeScreen();

			return ScreenParameter.nativeScreenWidth;
		}

		public static float getNativeScreenHeight()
		{
			updateNativeScreen();
			return ScreenParameter.nativeScreenHeight;
		}

		public static void updateNativeScreen()
		{
			if(!ScreenParameter.initScreenHeightWidth)
			{
				ScreenParameter.initScreenHeightWidth = true;
				// The cast forces float division. A ratio above 1.4, such as 16:9 at about 1.78,
				// takes 1138x640; 1.4 or below, such as 4:3 at about 1.33, takes 1024x768.
				float display_ratio = (float)Screen.width / Screen.height;
				
				if(display_ratio > 1.4f)
				{
					isUsePScene = false;
				}
				else
				{
					isUsePScene = true;
				}
				
				if(isUsePScene)
				{
					ScreenParameter.nativeScreenHeight = 768.0f;
					ScreenParameter.nativeScreenWidth = 1024.0f;
				}
				else
				{
					ScreenParameter.nativeScreenHeight = 640.0f;
					ScreenParameter.nativeScreenWidth = 1138.0f;
				}
				
				Debug.Log("nativeScreenHeight=" + ScreenParameter.nativeScreenHeight + ",nativeScreenWidth=" + ScreenParameter.nativeScreenWidth);
			}
		}
		
		public static bool getUsePScene()
		{
			updateNativeScreen();
			return isUsePScene;
		}


		
		public static void updateScale(int  _Scale)
		{
			updateNativeScreen();

			ScreenParameter._scaleRelationX = (_Scale == ScreenParameter.SCALE_HEIGHT) ? (Screen.height / ScreenParameter.nativeScreenHeight) : (Screen.width / ScreenParameter.nativeScreenWidth);
			ScreenParameter._scaleRelationY = (_Scale == ScreenParameter.SCALE_WIDTH) ? (Screen.width / ScreenParameter.nativeScreenWidth) : (Screen.height / ScreenParameter.nativeScreenHeight);
			
			// The reverse factors ignore the mode and use each axis's own ratio; among the update
			// methods, only updateScale refreshes them.
			ScreenParameter._scaleReverseX = (ScreenParameter.nativeScreenWidth / Screen.width);
			ScreenParameter._scaleReverseY = (ScreenParameter.nativeScreenHeight / Screen.height);
			
			ScreenParameter.reCalcGUIValue(_Scale);
			ScreenParameter.setCustomFontSize();
		}
		
		/// <summary>
		/// Unlike updateScale, this does not call updateNativeScreen or change the Y factor or
		/// reverse factors, so the new X factor is combined with whatever Y was set last.
		/// </summary>
		public static void updateScaleX(int  _Scale)
		{
			ScreenParameter._scaleRelationX = (_Scale == ScreenParameter.SCALE_HEIGHT) ? (Screen.height / ScreenParameter.nativeScreenHeight) : (Screen.width / ScreenParameter.nativeScreenWidth);
			ScreenParameter.reCalcGUIValue(_Scale);
			ScreenParameter.setCustomFontSize();
			
			if(Debug.isDebugBuild) 
				Debug.Log("updateScaleX-> _scaleRelationX=" + _scaleRelationX+",_scaleRelationY="+_scaleRelationY);
		}
		
		public static void updateScaleY(int  _Scale)
		{
			ScreenParameter._scaleRelationY = (_Scale == ScreenParameter.SCALE_WIDTH) ? (Screen.width / ScreenParameter.nativeScreenWidth) : (Screen.height / ScreenParameter.nativeScreenHeight);
			ScreenParameter.reCalcGUIValue(_Scale);
			ScreenParameter.setCustomFontSize();
			
			if(Debug.isDebugBuild) 
				Debug.Log("updateScaleY-> _scaleRelationX=" + _scaleRelationX+",_scaleRelationY="+_scaleRelationY);
		}
		
		public static float getCurrentScaleX()
		{
			return ScreenParameter._scaleRelationX;
		}
		
		public static float getCurrentScaleY()
		{
			return ScreenParameter._scaleRelationY;
		}
		
		public static float getCurrentOffsetX()
		{
			return ScreenParameter._scaleOffsetX;
		}
		
		public static float getCurrentOffsetY()
		{
			return ScreenParameter._scaleOffsetY;
		}

		public static float getRealScaleX()
		{
			return (Screen.width / ScreenParameter.nativeScreenWidth);
		}
		
		public static float getRealScaleY()
		{
			return (Screen.height / ScreenParameter.nativeScreenHeight);
		}
		
		public static float getReverseScaleX()
		{
			return ScreenParameter._scaleReverseX;
		}
		
		public static float getReverseScaleY()
		{
			return ScreenParameter._scaleReverseY;
		}
	
		
		public static void setCustomFontSize()
		{
			// Above 1.8 gives 6, above 0.8 gives 0, above 0.5 gives 1, and anything else gives 2;
			// the 1.6875 example gives 0.
			if(ScreenParameter._scaleRelationY > 1.8)
			{ 
				ScreenParameter._CustomtFontSize = ScreenParameter.CustomtFont_XLARGE;
			}
			else if(ScreenParameter._scaleRelationY > 0.8)
			{
				ScreenParameter._CustomtFontSize = ScreenParameter.CustomtFont_LARGE;
			} 
			else if(ScreenParameter._scaleRelationY > 0.5)
			{
				ScreenParameter._CustomtFontSize = ScreenParameter.CustomtFont_MIDDLE;
			} 
			else
			{
				ScreenParameter._CustomtFontSize = ScreenParameter.CustomtFont_SAMLL;
			}
		}
		
		public static int getCustomFontSize()
		{
			return ScreenParameter._CustomtFontSize;
		}
	}
	
}
