/*
 * Holds two plain data types: a vehicle description made of seven string fields that all start
 * empty, and a named style image paired with its full file path. Neither type checks its input, so
 * the constructors that take arguments store nulls or any other strings exactly as they are
 * passed.
 */
namespace GarveTec.Controls
{
	public class VehicleModel
	{
	    private string category = "";
	    private string brand = "";
	    private string model = "";
	    private string engineVersion = "";
	    private string engineCode = "";
	    private string vehicleOutline = "";
	    private string period = "";
		
		public string Category
		{
	        get { return category; }
	        set { category = value; }
	    }
	    public string Brand
		{
	        get { return brand; }
	        set { brand = value; }
	    }
	    public string Model
		{
	        get { return model; }
	        set { model = value; }
	    }
	    public string EngineVersion
		{
	        get { return engineVersion; }
	        set { engineVersion = value; }
	    }
	    public string EngineCode
		{
	        get { return engineCode; }
	        set { engineCode = value; }
	    }
	    public string VehicleOutline
		{
	        get { return vehicleOutline; }
	        set { vehicleOutline = value; }
	    }
	    public string Period
		{
	        get { return period; }
	        set { period = value; }
	    }
		
		/// <summary>
		/// Reassigns the empty strings that the field initializers already set, so no property of a
		/// default instance returns null.
		/// </summary>
		public VehicleModel()
		{
			this.Category = "";
			this.Brand = "";
			this.Model = "";
			this.EngineVersion = "";
			this.EngineCode = "";
			this.VehicleOutline = "";
			this.Period = "";
		}
		
		/// <summary>
		/// Each argument is stored as given, with no check that the fields agree with each other.
		/// </summary>
		public VehicleModel(string category, string brand, string model, string engineVersion, string engineCode, string vehicleOutline, string period)
		{
			this.Category = category;
			this.Brand = brand;
			this.Model = model;
			this.EngineVersion = engineVersion;
			this.EngineCode = engineCode;
			this.VehicleOutline = vehicleOutline;
			this.Period = period;
		}
	}
	
	
	/// <summary>
	/// Fixed once built: Image_Name and Image_Complete_Path have getters only, so only a
	/// constructor can set the pair. The controls look these entries up by Image_Name.
	/// </summary>
	public class PersonalStyleImage
	{
		private string image_name = "";
		private string image_complete_path = "";
		public PersonalStyleImage()
		{
			image_name = "";
			image_complete_path = "";
		}
		public PersonalStyleImage(string image_name, string image_complete_path)
		{
			this.image_name = image_name;
			this.image_complete_path = image_complete_path;
		}
		/// <summary>
		/// The prefix that the controls strip from style-file attributes to name a style image.
		/// </summary>
		public const string PersonalStyleImage_TAG = "styleimage_";
		
		public string Image_Name
		{
			get { return image_name; }
		}
		public string Image_Complete_Path
		{
			get { return image_complete_path; }
		}
	}
}
