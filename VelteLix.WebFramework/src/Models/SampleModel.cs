/*
 * Entity and enum for the sample records, with data annotations that drive validation, display and
 * database mapping.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelteLix.WebFramework.Models
{
  public enum ModelType
  {
    CSharp,
    VisualBasic,
    JavaScript
  }

	public class SampleModel
	{
    /// <summary>
    /// The database assigns Id on insert.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		[Key]
		public int Id { get; set; }

		/// <summary>
		/// Title holds at most 20 characters.
		/// </summary>
		[StringLength(20), Required]
		public string Title { get; set; }

		[DataType(DataType.MultilineText), Required]
		public string Description { get; set; }

    [Required]
    public ModelType Type { get; set; }

    [Required]
    public int TypeId { get; set; }

    public string TypeDescription { get; set; }

    /// <summary>
    /// {0:d} shows the short date, in edit forms too.
    /// </summary>
    [Required, Display(Name = "Date Created"), DisplayFormat(DataFormatString = "{0:d}", ApplyFormatInEditMode = true)]
    public DateTime DateCreated { get; set; }
	}
}
