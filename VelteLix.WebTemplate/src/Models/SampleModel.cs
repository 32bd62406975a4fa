/*
 * Entity that HomeController lists and edits. Its annotations drive both MVC validation and the
 * Entity Framework mapping. Type holds the enum choice, and HomeController.Create fills TypeId and
 * TypeDescription from it.
 */
namespace VelteLix.WebTemplate.Models {
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SampleModel {
        /// <summary>
        /// An identity key, so the database assigns Id on insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int Id { get; set; }

        [Required]
        [StringLength(20)]
        public string Title { get; set; }

        [Required]
        [DataType(DataType.MultilineText)]
        public string Description { get; set; }

        [Required]
        public ModelType Type { get; set; }

        [Required]
        public int TypeId { get; set; }

        public string TypeDescription { get; set; }

        /// <summary>
        /// "{0:d}" shows the short date pattern, and it does so in edit fields too.
        /// </summary>
        [Required]
        [Display(Name = "Date Created")]
        [DisplayFormat(DataFormatString = "{0:d}", ApplyFormatInEditMode = true)]
        public System.DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// The members take the default values 0, 1 and 2, which HomeController copies into TypeId.
    /// </summary>
    public enum ModelType {
        CSharp,
        VisualBasic,
        JavaScript
    }
}
