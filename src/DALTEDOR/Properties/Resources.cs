using System.Drawing;

namespace DALTEDOR.Properties
{
	/// <summary>
	/// The program's images. The pictures themselves are not part of the source, so each one is a
	/// blank placeholder: a new small transparent bitmap.
	/// </summary>
	internal static class Resources
	{
		private static Bitmap Blank()
		{
			return new Bitmap(16, 16);
		}

		internal static Bitmap AddHover { get { return Blank(); } }
		internal static Bitmap AddNormal { get { return Blank(); } }
		internal static Bitmap BtnPlay { get { return Blank(); } }
		internal static Bitmap BtnPlayH { get { return Blank(); } }
		internal static Bitmap BtnStop { get { return Blank(); } }
		internal static Bitmap BtnStopH { get { return Blank(); } }
		internal static Bitmap ButtonDown { get { return Blank(); } }
		internal static Bitmap ButtonHover { get { return Blank(); } }
		internal static Bitmap ButtonNormal { get { return Blank(); } }
		internal static Bitmap CloseIcon { get { return Blank(); } }
		internal static Bitmap DeleteHover { get { return Blank(); } }
		internal static Bitmap DeleteNormal { get { return Blank(); } }
		internal static Bitmap Flash111Close_off { get { return Blank(); } }
		internal static Bitmap FooterBackground { get { return Blank(); } }
		internal static Bitmap HeaderBackground { get { return Blank(); } }
		internal static Bitmap ListHeaderBackground { get { return Blank(); } }
		internal static Bitmap NEW_0 { get { return Blank(); } }
		internal static Bitmap NEW_1 { get { return Blank(); } }
		internal static Bitmap NEW_2 { get { return Blank(); } }
		internal static Bitmap NextDown { get { return Blank(); } }
		internal static Bitmap NextHover { get { return Blank(); } }
		internal static Bitmap NextNormal { get { return Blank(); } }
		internal static Bitmap OpenDown { get { return Blank(); } }
		internal static Bitmap OpenHover { get { return Blank(); } }
		internal static Bitmap OpenNormal { get { return Blank(); } }
		internal static Bitmap OptionHover { get { return Blank(); } }
		internal static Bitmap OptionNormal { get { return Blank(); } }
		internal static Bitmap PauseDown { get { return Blank(); } }
		internal static Bitmap PauseHover { get { return Blank(); } }
		internal static Bitmap PauseNormal { get { return Blank(); } }
		internal static Bitmap PlayDown { get { return Blank(); } }
		internal static Bitmap PlayHover { get { return Blank(); } }
		internal static Bitmap PlayNormal { get { return Blank(); } }
		internal static Bitmap PreviousDown { get { return Blank(); } }
		internal static Bitmap PreviousHover { get { return Blank(); } }
		internal static Bitmap PreviousNormal { get { return Blank(); } }
		internal static Bitmap RefreshHover { get { return Blank(); } }
		internal static Bitmap RefreshNormal { get { return Blank(); } }
		internal static Bitmap RemoveHover { get { return Blank(); } }
		internal static Bitmap RemoveNormal { get { return Blank(); } }
		internal static Bitmap Settings_MainBg { get { return Blank(); } }
		internal static Bitmap StopDown { get { return Blank(); } }
		internal static Bitmap StopHover { get { return Blank(); } }
		internal static Bitmap StopNormal { get { return Blank(); } }
		internal static Bitmap VDS44Open_off { get { return Blank(); } }
		internal static Bitmap VolumeIcon { get { return Blank(); } }
		internal static Bitmap btn_bg_d { get { return Blank(); } }
		internal static Bitmap btn_bg_down { get { return Blank(); } }
		internal static Bitmap btn_bg_over { get { return Blank(); } }
		internal static Bitmap btn_close_blue { get { return Blank(); } }
		internal static Bitmap gradientbutton_bgh { get { return Blank(); } }
		internal static Bitmap gradientbutton_bgp { get { return Blank(); } }

		internal static Bitmap GetPlayerStopHover() { return Blank(); }
		internal static Bitmap GetDefaultProfileIcon() { return Blank(); }
		internal static Bitmap GetSelectLogoHover() { return Blank(); }
		internal static Bitmap GetSelectLogoNormal() { return Blank(); }
		internal static Bitmap getAboutbg_v3() { return Blank(); }
		internal static Bitmap getInstallButtonHover_image() { return Blank(); }
		internal static Bitmap getInstallButton_image() { return Blank(); }
		internal static Bitmap getTransparentImg_4() { return Blank(); }
		internal static Bitmap GetPlayerStopNormal() { return Blank(); }
	}
}
