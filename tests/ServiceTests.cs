/*
 * Posts a score and an answer to the scores address through a one-object Service scene, and checks
 * each request's path and JSON body.
 */
using UnityEngine;
using Xunit;

public class ServiceTests : Play {
	readonly Service service;

	public ServiceTests() {
		// RegisterScenes has no such scene, so each test adds one before loading it.
		Engine.scenes["Service"] = () => new GameObject("Service").AddComponent<Service>();
		Load("Service");
		service = Find<Service>();
	}

	[Fact]
	public void AddNewScorePostsTheScoreAsJson() {
		service.myScore = new Service.Score();
		service.myScore.SetScore(7, "device-1");
		Assert.Equal("/api/Score/AddNewScore {\"score\":7,\"UserId\":\"device-1\"}", Receive(service.AddNewScore));
	}

	[Fact]
	public void AddNewUserAnswerWWWPostsTheAnswerAsJson() {
		service.myAnswer = new Service.AnswerModel();
		service.myAnswer.SetAnswer("device-1", "C#", "D", false);
		Assert.Equal("/api/Answer/AddNewAnswerModel {\"deviceId\":\"device-1\",\"correctNote\":\"C#\",\"userAnswer\":\"D\",\"result\":false,\"time\":\"\"}",
			Receive(service.AddNewUserAnswerWWW));
	}
}
