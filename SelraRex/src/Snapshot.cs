using UnityEngine;

namespace SelraRex
{
	/// <summary>
	/// Snapshot.
	/// </summary>
	public class Snapshot
	{
        /// <summary>
        /// The id/description of this snapshot.
        /// </summary>	
		protected string _id;
	    /// <summary>
	    /// the associated image texture.
	    /// </summary>		
		protected Texture2D _texture;

	    /// <summary>
	    /// Initializes a new instance of the <see cref="SelraRex.Snapshot"/> class.
	    /// </summary>
	    /// <param name="id">Snapshot id.</param>
	    /// <param name="texture">Snapshot image.</param>		
		public Snapshot(string id, Texture2D texture)
		{
			// The texture is held by reference and may be null.
			_id = id;
			_texture = texture;
		}
		
		/// <summary>
		/// Id/description.
		/// </summary>
		public string id
		{
			get {
				return _id;
			}
		}
		
		/// <summary>
		/// Image source.
		/// </summary>
		public Texture2D image
		{
			get {
				return _texture;
			}
		}
		
	}
}
