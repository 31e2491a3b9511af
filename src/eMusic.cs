/// <summary>
/// Identifies each sound SoundManager can play. MUSIC_NONE is -1, so THEME is 0 and later entries
/// count up, and SoundManager finds a sound by matching this value against Music.m_clip.
/// </summary>
public enum eMusic {
	MUSIC_NONE = -1,

	// Ambience
	THEME,

	// Mama
	MAMA_CALL_1, 
	MAMA_CALL_2, 

	MAMA_BREAK_1, 
	MAMA_BREAK_2, 
	MAMA_BREAK_3, 
	MAMA_BREAK_4, 
	MAMA_BREAK_5,

	// Octave
	OCTAVE_CATCH_1, 
	OCTAVE_CATCH_2, 
	OCTAVE_CATCH_3,
	OCTAVE_BREAK_1,
	OCTAVE_BREAK_2,
	OCTAVE_BREAK_3,
	OCTAVE_CALL,
	OCTAVE_TAUNT_1,
	OCTAVE_TAUNT_2,

	// Susette & Jacky
	BREAK_1,
	BREAK_2,
	BREAK_3,

	// Susette
	SUZETTE_CATCH_1, 
	SUZETTE_CATCH_2, 
	SUZETTE_CALL,
	SUZETTE_TAUNT_1,
	SUZETTE_TAUNT_2,
	SUZETTE_TAUNT_3,

	// Jacky
	JACKY_CATCH,
	JACKY_BREAK_1,
	JACKY_BREAK_2,
	JACKY_BREAK_3,
	JACKY_CALL,
	JACKY_TAUNT_1,
	JACKY_TAUNT_2
}
