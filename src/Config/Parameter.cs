/*
 * Compile-time game constants: ball start and fall-out heights, camera offsets and limits, bar
 * angle cap, and ball stock, round, hole and health counts.
 */
namespace Config {

	public static class Parameter {

		public const float INIT_BALL_POSITION = 5.8f;
		public const float ABYSS_LINE = -7.0f;

		public const float CAMERA_OFFSET_Y = 3.5f;
		public const float CAMERA_OFFSET_Z = -8.0f;
		public const float SAFTYBAR_OFFSET_Y = 0.41f;

		public const float PAD_BALL_DISTANCE = 7.5f;
		public const float MAX_CAMERA_X = 10.0f;
		public const float MIN_CAMERA_X_OFFSET = 3.0f;

		public const float MAX_BAR_ANGLES = 70.0f;
		public const int MAX_NUM_BALL_STOCKS = 3;

		public const int MAX_ROUND = 1;
		/// <summary>
		/// Sizes UserData's score arrays and the title scoreboard loop, which looks up Hole_1
		/// through Hole_30.
		/// </summary>
		public const int MAX_HOLE = 30;

		public const int MAX_HEALTH = 10;

	}
}
