using UnityEngine;
using Xunit;

public class ServiceTests {

	static Service MakeService() {
		Engine.scenes["Service"] = () => new GameObject("Service").AddComponent<Service>();
		Play.Start("Service");
		return Play.Find<Service>();
	}

	[Fact]
	public void AddNewScorePostsTheScoreAsJson() {
		Service service = MakeService();
		service.myScore = new Service.Score();
		service.myScore.SetScore(7, "device-1");
		Assert.Equal("/api/Score/AddNewScore {\"score\":7,\"UserId\":\"device-1\"}", Play.Receive(service.AddNewScore));
	}

	[Fact]
	public void AddNewUserAnswerWWWPostsTheAnswerAsJson() {
		Service service = MakeService();
		service.myAnswer = new Service.AnswerModel();
		service.myAnswer.SetAnswer("device-1", "C#", "D", false);
		Assert.Equal("/api/Answer/AddNewAnswerModel {\"deviceId\":\"device-1\",\"correctNote\":\"C#\",\"userAnswer\":\"D\",\"result\":false,\"time\":\"\"}",
			Play.Receive(service.AddNewUserAnswerWWW));
	}
}
