namespace SelraRex
{	
	/// <summary>
	/// Resolution type.
	/// </summary>
	public class ResolutionType {
		public const int DEFAULT_WIDTH = 1024;
		public const int DEFAULT_HEIGHT = 768;
		protected int _width;
		protected int _height;
		protected static ResolutionType _defaultResolution = new ResolutionType(DEFAULT_WIDTH, DEFAULT_HEIGHT);
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.ResolutionType"/> class.
		/// </summary>
		/// <param name='width'>
		/// Width.
		/// </param>
		/// <param name='height'>
		/// Height.
		/// </param>
		public ResolutionType (int width, int height)
		{
			_width = width;
			_height = height;
		}
		
		/// <summary>
		/// Gets the width.
		/// </summary>
		/// <value>
		/// The width.
		/// </value>
		public int width {
			get { 
				return _width;
			}			
		}
		
		
		/// <summary>
		/// Gets the height.
		/// </summary>
		/// <value>
		/// The height.
		/// </value>
		public int height {
			get {
				return _height;
			}
		}
		
		/// <summary>
		/// Gets the default resolution.
		/// </summary>
		/// <value>
		/// The default resolution.
		/// </value>
		public static ResolutionType DefaultResolution {
			get {				
				return _defaultResolution;
			}
		}
	}
}
