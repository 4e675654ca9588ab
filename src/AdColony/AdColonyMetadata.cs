/*
 * Enumerates the gender, education level and marital status values for AdColony user metadata,
 * each starting with Unknown.
 */
namespace AdColony
{
	public enum AdMetadataGenderType
	{
		Unknown,
		Male, 
		Female
	}

	public enum AdMetadataEducationLevelType
	{
		Unknown,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree
	}

	public enum AdMetadataMaritalStatusType
	{
		Unknown,
		Single,
		Married,
	}
}
